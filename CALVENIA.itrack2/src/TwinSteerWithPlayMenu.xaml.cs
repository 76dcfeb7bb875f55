/*
 * Runs a twin-steer play measurement on a WPF screen with a queued Stateless state machine driven
 * by the measurement controller Ec. Activate loads runouts, total toe and front distances for a
 * reference axle and the current axle from Persistance.DbHandler, creates Ec, powers both sides on
 * and fires Init. The OK tile or a button message then starts head alignment. Every measuring
 * state sends a request through Ec on entry, and Ec_OnRequest feeds each reply back as a Message
 * trigger that the state's internal transition routes to its handler, which fires NextState,
 * PreviousState or Restart. Reference-side toe is driven below -100, into the -40 to -20 window,
 * to within 5 of zero, above 100 and back to within 5 of zero, with both axles' toe stored in two
 * MeasuredAxle records at the stops; Done turns them into saved play values, and hiding the
 * control returns to Idle and disposes Ec.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.itrack2
{
    /// <summary>
    /// Interaction logic for TwinSteerWithPlayMenu.xaml
    /// </summary>
    public partial class TwinSteerWithPlayMenu : UserControl, Interfaces.IView, INotifyPropertyChanged
    {
        /// <summary>
        /// Events that move the state machine; Message and ButtonMessage are set up in
        /// SetupStateMachine to carry a request model or a button model as a parameter.
        /// </summary>
        public enum Trigger
        {
            Idle,   // used to go back to idle state and cancel all events
            Init,
            Message,
            ButtonMessage,
            NextState,
            OkPressed,

            PreviousState,
            Restart
        }

        /// <summary>
        /// Steps of the procedure; the order actually taken is set by the Permit calls in
        /// SetupStateMachine, not by the order listed here.
        /// </summary>
        enum States
        {
            Idle,
            AlignMeasureHeads,
            Setup,
            MeasureZero,
            GoTo30,
            Out30,
            MeasureToe30,
            GoToCenter,
            CenterWheels,

            SteeringSide100,
            NonSteeringSide100,
            MeasureRightToZero,
            DecreaseToCenter,
            DecreaseCenterWheels,
            Done
        }

        /// <summary>
        /// Created in queued mode, so a Fire made inside a state handler is only processed after
        /// the current transition or handler has finished.
        /// </summary>
        Stateless.StateMachine<States, Trigger> _stateMachine;
        /// <summary>
        /// Parameterised form of Trigger.Message; Ec_OnRequest fires it with each reply, and each
        /// measuring state handles it as an internal transition, so the state and its entry action
        /// are not re-run.
        /// </summary>
        Stateless.StateMachine<States, Trigger>.TriggerWithParameters<MeasureControl.RequestModels.RequestModelBase> _requestTrigger;
        /// <summary>
        /// Parameterised form of Trigger.ButtonMessage, fired by Ec_OnButton; only Setup has a
        /// transition for it.
        /// </summary>
        Stateless.StateMachine<States, Trigger>.TriggerWithParameters<MeasureControl.ButtonMessageModel> _buttonTrigger;


        /// <summary>
        /// Replaced on every Activate and disposed when the control is hidden.
        /// </summary>
        public MeasureControl.EventControl Ec { get; set; }
        public ScaleIndicatorType ScaleIndicator { get { return Global.ScaleIndicator; } }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name, so the setters below call this
        /// with no argument; blank names raise nothing.
        /// </summary>
        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName]string propertyName = "")
        {
            if (!String.IsNullOrWhiteSpace(propertyName)) PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public object Translate { get => Global.LanguageService.Translate; }

        private Global.MeasurementMode _MeasureMode;
        public Global.MeasurementMode MeasureMode { get => _MeasureMode; set { _MeasureMode = value; OnPropertyChanged(); } }

        private ResourcePlayers.TwinSteerContainer.SceneEnum _Scene;
        public ResourcePlayers.TwinSteerContainer.SceneEnum Scene { get => _Scene; set { _Scene = value; OnPropertyChanged(); } }

        public ResourcePlayers.TwinSteerContainer.AxleType _SceneAxle;
        public ResourcePlayers.TwinSteerContainer.AxleType SceneAxle { get => _SceneAxle; set { _SceneAxle = value; OnPropertyChanged(); } }

        private ResourcePlayers.TwinSteerContainer.SideEnum _Side;
        public ResourcePlayers.TwinSteerContainer.SideEnum Side { get => _Side; set { _Side = value; OnPropertyChanged(); } }

        private Math.AngleUnit _Unit;
        public Math.AngleUnit Unit { get => _Unit; set { _Unit = value; OnPropertyChanged(); } }

        private ResourcePlayers.TwinSteerContainer.SteerAngleConfiguration _SteerAngleConfig;
        public ResourcePlayers.TwinSteerContainer.SteerAngleConfiguration SteerAngleConfig { get => _SteerAngleConfig; set { _SteerAngleConfig = value; OnPropertyChanged(); } }

        private bool _UseSimulator;
        /// <summary>
        /// Set in Activate from the first communication head; when true, alignment checks pass at
        /// once and HasReachedGoal accepts the second reading.
        /// </summary>
        public bool UseSimulator
        {
            get => _UseSimulator;
            set
            {
                _UseSimulator = value;
                OnPropertyChanged();
            }
        }



        /// <summary>
        /// Bound toe value for the scale display, set with each reading by SetScaleValue; NaN until
        /// the first reading arrives.
        /// </summary>
        private double _SteerAngle;
        public double SteerAngle { get => _SteerAngle; set { _SteerAngle = value; OnPropertyChanged(); } }

        /// <summary>
        /// Bound angle for the wheel picture, mirrored for right-hand drive by SetTurnWheelsAngle.
        /// </summary>
        private double _TurnWheelsAngle;
        public double TurnWheelsAngle { get => _TurnWheelsAngle; set { _TurnWheelsAngle = value; OnPropertyChanged(); } }

        /// <summary>
        /// True after Activate so the operator can start from Setup; cleared once SteeringSide100
        /// is entered.
        /// </summary>
        private bool _showOkButton;
        public bool ShowOkButton { get => _showOkButton; set { _showOkButton = value; OnPropertyChanged(); } }


        //##################################################################################

        public class MeasuredAxle
        {
            /// <summary>
            /// Toe with the reference-side reading inside the -40 to -20 window, stored by
            /// EnterMeasureToe30.
            /// </summary>
            public double Toe30 = double.NaN;
            /// <summary>
            /// Toe at centre after returning from the steering side, stored by EnterMeasureZero.
            /// </summary>
            public double ToeZero = double.NaN;
            /// <summary>
            /// Zero reading stored by EnterMeasureZero when not right-hand drive, or by
            /// EnterMeasureRightToZero when right-hand drive.
            /// </summary>
            public double ToLeftZero = double.NaN;
            /// <summary>
            /// Zero reading stored by EnterMeasureZero when right-hand drive, or by
            /// EnterMeasureRightToZero otherwise.
            /// </summary>
            public double ToRightZero = double.NaN;
            /// <summary>
            /// Runout values come from the database in Activate and are passed to the toe
            /// compensation in GetReferenceAxleToe and GetCurrentAxleToe.
            /// </summary>
            public double RunoutLeft = double.NaN;
            public double RunoutRight = double.NaN;
            /// <summary>
            /// Only filled for the current axle, from the database, and used as the base of the
            /// per-side toe in CalculateAndSave.
            /// </summary>
            public double TotalToe = double.NaN;
        }

        //##################################################################################

        private bool _rightSteer = false;
        /// <summary>
        /// Set by HasReachedGoal when a reading lands in the goal window without having moved past
        /// the previous one; the Go and Decrease handlers then fire Restart, and
        /// InitSteeringSide100 clears it again.
        /// </summary>
        private bool _restartMeasurement = false;


        /// <summary>
        /// Two records are created fresh on each Activate; all measured fields start as NaN.
        /// </summary>
        private MeasuredAxle _referenceMeasureAxle = null;
        private MeasuredAxle _currentMeasureAxle = null;

        /// <summary>
        /// Consecutive readings that met the goal, counted by CheckGoal and reset by the Init
        /// methods of counting states.
        /// </summary>
        private int _counterApprovedValue = 0;
        /// <summary>
        /// Last reading kept by HasReachedGoal; NaN means no reading has been taken yet in the
        /// current movement, and IsIncreasing and IsDecreasing also compare against it.
        /// </summary>
        private double _previousValue = double.NaN;
        /// <summary>
        /// Side whose toe is polled while the wheels are being steered: right for right-hand drive,
        /// left otherwise.
        /// </summary>
        private MeasureControl.EcSide _referenceSide;
        /// <summary>
        /// Wheel whose stored front distance the reference-side head reading must match during
        /// alignment.
        /// </summary>
        private Wheel _referenceWheel;
        /// <summary>
        /// Wheel whose stored front distance the other head reading must match during alignment.
        /// </summary>
        private Wheel _currentMeasureWheel;

        public TwinSteerWithPlayMenu()
        {
            InitializeComponent();
            // Starts in Idle; triggers fired before Activate are logged as unhandled.
            _stateMachine = new Stateless.StateMachine<States, Trigger>(States.Idle, Stateless.FiringMode.Queued);
            // Without this hook Stateless throws on a trigger the current state does not permit;
            // here such triggers, such as OK pressed after Setup, are only written to the debug
            // log.
            _stateMachine.OnUnhandledTrigger((state, trigger) =>
            {
                PrintUnhandledTrigger(state, trigger);
            }
            );
            SetupStateMachine();
        }

        void PrintUnhandledTrigger(States state, Trigger trigger)
        {
            var message = "Unhandled trigger in TwinSteerWithPlayMenu, state = " + state.ToString() + ", trigger = " + trigger.ToString();
            Global.Logger.Debug(message);
        }

        /// <summary>
        /// The parameterised triggers must be registered before the InternalTransition calls that
        /// use them below.
        /// </summary>
        void SetupStateMachine()
        {
            _requestTrigger = _stateMachine.SetTriggerParameters<MeasureControl.RequestModels.RequestModelBase>(Trigger.Message);
            _buttonTrigger = _stateMachine.SetTriggerParameters<MeasureControl.ButtonMessageModel>(Trigger.ButtonMessage);

            _stateMachine.Configure(States.Idle)
                .PermitReentry(Trigger.Idle)
                .Permit(Trigger.Init, States.Setup)
                .OnEntry(EnterIdle);

            // Setup is left by the OK tile or by any button message from Ec; the PermitIf here is
            // given no guard.
            _stateMachine.Configure(States.Setup)
                .Permit(Trigger.Idle, States.Idle)
                  .Permit(Trigger.OkPressed, States.AlignMeasureHeads)
                  .PermitIf(_buttonTrigger, States.AlignMeasureHeads)
                .OnEntry(EnterSetup);

            // Every measuring state permits Idle so hiding the control can stop the procedure from
            // any step.
            _stateMachine.Configure(States.AlignMeasureHeads)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.SteeringSide100)
                .OnEntry(InitAlignMeasureHeads)
                .InternalTransition(_requestTrigger, (message, t) => EnterAlignMeasureHeads(message));

            _stateMachine.Configure(States.SteeringSide100)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.GoTo30)
                .OnEntry(InitSteeringSide100)
                .InternalTransition(_requestTrigger, (message, t) => EnterSteeringSide100(message));

            // States that wait for the wheels to reach a target may jump back to SteeringSide100
            // on Restart, where the whole steering sequence begins again.
            _stateMachine.Configure(States.GoTo30)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.Out30)
                .Permit(Trigger.Restart, States.SteeringSide100)
                .OnEntry(InitGoTo30)
                .InternalTransition(_requestTrigger, (message, t) => EnterGoTo30(message));

            // PreviousState sends the counting states back to their Go step, whose entry action
            // clears _previousValue and shows the turn scene again.
            _stateMachine.Configure(States.Out30)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.MeasureToe30)
                .Permit(Trigger.PreviousState, States.GoTo30)
                .Permit(Trigger.Restart, States.SteeringSide100)
                .OnEntry(InitOut30)
                .InternalTransition(_requestTrigger, (message, t) => EnterOut30(message));

            _stateMachine.Configure(States.MeasureToe30)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.GoToCenter)
                .OnEntry(InitMeasureToe30)
                .InternalTransition(_requestTrigger, (message, t) => EnterMeasureToe30(message));

            _stateMachine.Configure(States.GoToCenter)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.CenterWheels)
                .Permit(Trigger.Restart, States.SteeringSide100)
                .OnEntry(InitGoToCenter)
                .InternalTransition(_requestTrigger, (message, t) => EnterGoToCenter(message));

            // After the wheels are centred from the steering side, the centre toe is taken in
            // MeasureZero before swinging to the other side.
            _stateMachine.Configure(States.CenterWheels)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.MeasureZero)
                .Permit(Trigger.PreviousState, States.GoToCenter)
                .Permit(Trigger.Restart, States.SteeringSide100)
                .OnEntry(InitCenterWheels)
                .InternalTransition(_requestTrigger, (message, t) => EnterCenterWheels(message));

            _stateMachine.Configure(States.MeasureZero)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.NonSteeringSide100)
                .OnEntry(InitMeasureZero)
                .InternalTransition(_requestTrigger, (message, t) => EnterMeasureZero(message));

            _stateMachine.Configure(States.NonSteeringSide100)
              .Permit(Trigger.Idle, States.Idle)
              .Permit(Trigger.NextState, States.DecreaseToCenter)
              .OnEntry(InitNonSteeringSide100)
              .InternalTransition(_requestTrigger, (message, t) => EnterNonSteeringSide100(message));

            // DecreaseToCenter and DecreaseCenterWheels mirror GoToCenter and CenterWheels for a
            // reading that must fall towards zero from above 100.
            _stateMachine.Configure(States.DecreaseToCenter)
              .Permit(Trigger.Idle, States.Idle)
              .Permit(Trigger.NextState, States.DecreaseCenterWheels)
              .Permit(Trigger.Restart, States.SteeringSide100)
              .OnEntry(InitDecreaseToCenter)
              .InternalTransition(_requestTrigger, (message, t) => EnterDecreaseToCenter(message));

            _stateMachine.Configure(States.DecreaseCenterWheels)
              .Permit(Trigger.Idle, States.Idle)
              .Permit(Trigger.NextState, States.MeasureRightToZero)
              .Permit(Trigger.PreviousState, States.DecreaseToCenter)
              .Permit(Trigger.Restart, States.SteeringSide100)
              .OnEntry(InitDecreaseCenterWheels)
              .InternalTransition(_requestTrigger, (message, t) => EnterDecreaseCenterWheels(message));

            // Final zero reading from the second side, then Done.
            _stateMachine.Configure(States.MeasureRightToZero)
             .Permit(Trigger.Idle, States.Idle)
             .Permit(Trigger.NextState, States.Done)
             .OnEntry(InitMeasureRightToZero)
             .InternalTransition(_requestTrigger, (message, t) => EnterMeasureRightToZero(message));

            // Done has no outgoing transition except Idle; its entry action finishes the run.
            _stateMachine.Configure(States.Done)
             .Permit(Trigger.Idle, States.Idle)
             .OnEntry(InitDone);
        }

        void OnEachStateTransition(Stateless.StateMachine<States, Trigger>.Transition transition)
        {
            if (_stateMachine.State.Equals(transition.Destination))
            {
            }
            else
            {
            }
        }

        void EnterIdle()
        {
        }

        /// <summary>
        /// Shows the turntable scene while the operator prepares, before OK or a button moves on.
        /// </summary>
        void EnterSetup()
        {
            Scene = ResourcePlayers.TwinSteerContainer.SceneEnum.TurnPlates;
        }

        /// <summary>
        /// Asks once for the front distances from both heads; the reply arrives through
        /// Ec_OnRequest and is handled by EnterAlignMeasureHeads.
        /// </summary>
        void InitAlignMeasureHeads()
        {
            Ec.SimSet(2, 0);
            SetTurnWheelsAngle(0);
            Ec.Request(new MeasureControl.RequestModels.RequestModelBase[] { new MeasureControl.RequestModels.RequestModelDistanceBoth() });
        }

        /// <summary>
        /// Replies of any other type are ignored; a misaligned or missing reading triggers a new
        /// single request, so this loops until both heads match.
        /// </summary>
        void EnterAlignMeasureHeads(MeasureControl.RequestModels.RequestModelBase message)
        {

            if (message is MeasureControl.RequestModels.RequestModelDistanceBoth req)
            {
                var leftDist = req.LeftFrontDistance;
                var rightDist = req.RightFrontDistance;
                if (CheckDistanceIfBothMeasHeadsAreAligned(leftDist, rightDist))
                {
                    // Queued mode defers this transition until the current handler returns.
                    _stateMachine.Fire(Trigger.NextState);
                }
                else
                {
                    Ec.Request(new MeasureControl.RequestModels.RequestModelBase[] { new MeasureControl.RequestModels.RequestModelDistanceBoth() });
                }
            }

        }

        /// <summary>
        /// Passes when both head readings are numbers and each lies within 0.7 of its stored front
        /// distance; the simulator always passes. Example: not right-hand drive, left reading 512.0
        /// against a stored 511.0 gives a difference of 1.0, which is over 0.7, so the left-head
        /// dialog is shown and false is returned.
        /// </summary>
        private bool CheckDistanceIfBothMeasHeadsAreAligned(double leftFrontDistance, double rightFrontDistance)
        {
            if (UseSimulator) return true;

            bool result = true;
            // A NaN reading fails the check, but the comparisons below are still made; a
            // difference with NaN is never greater than 0.7, so a NaN side shows no dialog.
            if (Double.IsNaN(leftFrontDistance) || Double.IsNaN(rightFrontDistance))
            {
                result = false;
            }

            // Allowed difference between a live distance reading and the stored front distance.
            var error = 0.7;

            // For right-hand drive the right head is checked against the reference wheel and the
            // left head against the current wheel; otherwise the sides are swapped.
            double measSide = _rightSteer ? rightFrontDistance : leftFrontDistance;
            double refSide = _rightSteer ? leftFrontDistance : rightFrontDistance;


            // Only the first mismatch gets a dialog because of the else-if; the second is reported
            // on a later attempt.
            if (System.Math.Abs(measSide - _referenceWheel.FrontDistance) > error)
            {
                result = false;
                ShowDialog(_rightSteer);
            }
            else if (System.Math.Abs(refSide - _currentMeasureWheel.FrontDistance) > error)
            {
                result = false;
                ShowDialog(!_rightSteer);
            }
            return result;
        }

        /// <summary>
        /// isRight selects which head the dialog names; cancelling the dialog leaves the screen for
        /// the main menu.
        /// </summary>
        private void ShowDialog(bool isRight)
        {
            // Invoke runs the modal dialog synchronously on the UI thread, so the calling state
            // handler waits until the operator closes it.
            this.Dispatcher.Invoke(() =>
            {

                dialogs.HeadsNotAligned dialog = new dialogs.HeadsNotAligned();
                if (!dialog.IsActive)
                {
                    if (isRight)
                    {
                        dialog.RightHead();
                    }
                    else
                    {
                        dialog.LeftHead();
                    }
                    // ShowDialog returns false when the dialog is cancelled or closed without a
                    // result.
                    if (false == dialog.ShowDialog()) { LeaveMenu(); }
                    dialog.Close();
                }
            });
        }

        /// <summary>
        /// Starts polling reference-side toe until the wheels are turned far to the steering side;
        /// this is also where every Restart lands.
        /// </summary>
        void InitSteeringSide100()
        {
            Ec.SimSet(-120, 0);
            ShowOkButton = false;
            // Both the approval count and the restart flag must be cleared here so a restarted run
            // starts counting afresh.
            _counterApprovedValue = 0;
            _restartMeasurement = false;
            // RepeatRequest keeps the toe readings coming until AbortRepeat is called when the
            // state is left.
            Ec.RepeatRequest(new MeasureControl.RequestModels.RequestModelBase[] { new MeasureControl.RequestModels.RequestModelToe(_referenceSide) });
        }

        /// <summary>
        /// Needs four consecutive readings below -100 (see CheckGoal); a reading at or above -100
        /// resets the count and waits for the next reading.
        /// </summary>
        void EnterSteeringSide100(MeasureControl.RequestModels.RequestModelBase message)
        {
            if (message is MeasureControl.RequestModels.RequestModelToe req)
            {
                var toe = req.Toe;
                // Scale of 150 with an approved band of 25 centred on -125; range and band flip
                // sign for right-hand drive.
                SetScaleValue(toe, 150, 25, -125);
                SetTurnWheelsAngle(-45);

                // Polling is stopped before firing so no further reading is queued into the next
                // state's handler.
                if (CheckGoal(toe < -100) == GoalState.Finished)
                {
                    Ec.AbortRepeat();
                    _stateMachine.Fire(Trigger.NextState);
                }
            }
        }

        /// <summary>
        /// Clearing _previousValue makes HasIncreasedToGoal take the first reading as its starting
        /// point.
        /// </summary>
        void InitGoTo30()
        {
            Ec.SimSet(-30, 0);
            _previousValue = Double.NaN;
            // Shows the turn scene so the operator steers back towards the -40 to -20 window.
            TurnSteeringWheel(true);
            Ec.RepeatRequest(new MeasureControl.RequestModels.RequestModelBase[] { new MeasureControl.RequestModels.RequestModelToe(_referenceSide) });
        }

        /// <summary>
        /// Toe must climb from below -100 into the -40 to -20 window. Example: readings -60, -50,
        /// -35 store -60, then -50, and at -35 the goal holds and -35 exceeds -50 + 0.5, so
        /// NextState fires.
        /// </summary>
        void EnterGoTo30(MeasureControl.RequestModels.RequestModelBase message)
        {
            if (message is MeasureControl.RequestModels.RequestModelToe req)
            {
                var toe = req.Toe;
                SetScaleValue(toe, 150, 10, -30);
                SetTurnWheelsAngle(-20);

                // The window check is made first so that reaching it without having risen by more
                // than 0.5 sets _restartMeasurement instead of advancing.
                if (HasIncreasedToGoal(toe, toe > -40 && toe < -20))
                {
                    Ec.AbortRepeat();
                    _stateMachine.Fire(Trigger.NextState);
                }
                else
                {
                    if (_restartMeasurement)
                    {
                        Ec.AbortRepeat();
                        _stateMachine.Fire(Trigger.Restart);
                    }
                }
            }
        }

        /// <summary>
        /// Only the count is reset; _previousValue keeps the last out-of-window reading from
        /// GoTo30, which IsIncreasing compares against.
        /// </summary>
        void InitOut30()
        {
            Ec.SimSet(-30, 0);
            _counterApprovedValue = 0;
            Ec.RepeatRequest(new MeasureControl.RequestModels.RequestModelBase[] { new MeasureControl.RequestModels.RequestModelToe(_referenceSide) });
        }

        /// <summary>
        /// Readings must stay in the -40 to -20 window without dropping more than 0.5 below that
        /// reading for four in a row. Example: with _previousValue -50, -34 counts; -52 restarts
        /// from SteeringSide100; -45 returns to GoTo30.
        /// </summary>
        void EnterOut30(MeasureControl.RequestModels.RequestModelBase message)
        {
            if (message is MeasureControl.RequestModels.RequestModelToe req)
            {
                var toe = req.Toe;
                SetScaleValue(toe, 150, 10, -30);
                SetTurnWheelsAngle(-20);

                // A fall of more than 0.5 means the wheels were turned back, so the sequence
                // starts over.
                if (!IsIncreasing(toe))
                {
                    Ec.AbortRepeat();
                    _stateMachine.Fire(Trigger.Restart);
                    return;
                }

                var goalState = CheckGoal((toe > -40 && toe < -20) && IsIncreasing(toe));
                // While counting, polling simply continues and nothing is fired.
                if (goalState == GoalState.ApprovedAndCounting)
                {

                }
                else if (goalState == GoalState.Finished)
                {
                    Ec.AbortRepeat();
                    _stateMachine.Fire(Trigger.NextState);
                }
                else
                {
                    // Leaving the window sends the operator back to GoTo30 to approach it again.
                    Ec.AbortRepeat();
                    _stateMachine.Fire(Trigger.PreviousState);
                }
            }
        }

        /// <summary>
        /// One toe reading from both sides while the wheels are held in the 30 window.
        /// </summary>
        void InitMeasureToe30()
        {
            Ec.Request(new MeasureControl.RequestModels.RequestModelBase[] { new MeasureControl.RequestModels.RequestModelToeBoth() });
        }

        /// <summary>
        /// The reference value comes from the reference side and the current value from the
        /// opposite side; see GetReferenceAxleToe and GetCurrentAxleToe.
        /// </summary>
        void EnterMeasureToe30(MeasureControl.RequestModels.RequestModelBase message)
        {
            if (message is MeasureControl.RequestModels.RequestModelToeBoth req)
            {
                _referenceMeasureAxle.Toe30 = GetReferenceAxleToe(req);
                _currentMeasureAxle.Toe30 = GetCurrentAxleToe(req);
                _stateMachine.Fire(Trigger.NextState);
            }
        }

        /// <summary>
        /// Same start as GoTo30: a fresh start point and the turn scene while the operator steers
        /// towards centre.
        /// </summary>
        void InitGoToCenter()
        {
            _previousValue = Double.NaN;
            TurnSteeringWheel(true);
            Ec.RepeatRequest(new MeasureControl.RequestModels.RequestModelBase[] { new MeasureControl.RequestModels.RequestModelToe(_referenceSide) });
        }

        /// <summary>
        /// Toe must rise into the band within 5 of zero, having gone up by more than 0.5 from the
        /// last reading outside it; otherwise the same restart rule as GoTo30 applies.
        /// </summary>
        void EnterGoToCenter(MeasureControl.RequestModels.RequestModelBase message)
        {
            if (message is MeasureControl.RequestModels.RequestModelToe req)
            {
                var toe = req.Toe;
                SetScaleValue(toe, 50, 5, 0);

                if (HasIncreasedToGoal(toe, System.Math.Abs(toe) < 5))
                {
                    Ec.AbortRepeat();
                    _stateMachine.Fire(Trigger.NextState);
                }
                else
                {
                    if (_restartMeasurement)
                    {
                        Ec.AbortRepeat();
                        _stateMachine.Fire(Trigger.Restart);
                    }
                }
            }
        }

        /// <summary>
        /// Resets the count for four approved centre readings; _previousValue keeps the last
        /// reading taken outside the band in GoToCenter.
        /// </summary>
        void InitCenterWheels()
        {
            Ec.SimSet(2, 0);
            _counterApprovedValue = 0;
            Ec.RepeatRequest(new MeasureControl.RequestModels.RequestModelBase[] { new MeasureControl.RequestModels.RequestModelToe(_referenceSide) });
        }

        /// <summary>
        /// Same rules as EnterOut30 with a band of within 5 of zero: a fall of more than 0.5
        /// restarts, leaving the band goes back to GoToCenter, and four approved readings move on.
        /// </summary>
        void EnterCenterWheels(MeasureControl.RequestModels.RequestModelBase message)
        {
            if (message is MeasureControl.RequestModels.RequestModelToe req)
            {
                var toe = req.Toe;
                SetScaleValue(toe, 50, 5, 0);
                // Zero needs no mirroring, so the angle is set directly rather than through
                // SetTurnWheelsAngle.
                TurnWheelsAngle = 0;
                if (!IsIncreasing(toe))
                {
                    Ec.AbortRepeat();
                    _stateMachine.Fire(Trigger.Restart);
                    return;
                }

                var goalState = CheckGoal(System.Math.Abs(toe) < 5 && IsIncreasing(toe));
                if (goalState == GoalState.ApprovedAndCounting)
                {

                }
                else if (goalState == GoalState.Finished)
                {
                    Ec.AbortRepeat();
                    _stateMachine.Fire(Trigger.NextState);
                }
                else
                {
                    Ec.AbortRepeat();
                    _stateMachine.Fire(Trigger.PreviousState);
                }
            }
        }

        /// <summary>
        /// Toe from both sides with the wheels centred after the steering-side swing.
        /// </summary>
        void InitMeasureZero()
        {
            Ec.Request(new MeasureControl.RequestModels.RequestModelBase[] { new MeasureControl.RequestModels.RequestModelToeBoth() });
        }

        /// <summary>
        /// The centre value is stored both as ToeZero, used for the ratio, and as the zero of the
        /// side being measured, used for the per-side toe.
        /// </summary>
        void EnterMeasureZero(MeasureControl.RequestModels.RequestModelBase message)
        {
            if (message is MeasureControl.RequestModels.RequestModelToeBoth req)
            {
                _referenceMeasureAxle.ToeZero = GetReferenceAxleToe(req);
                _currentMeasureAxle.ToeZero = GetCurrentAxleToe(req);

                // Right-hand drive stores this first zero as ToRightZero; otherwise it is
                // ToLeftZero, and MeasureRightToZero later fills the other one.
                if (_rightSteer)
                {
                    _referenceMeasureAxle.ToRightZero = _referenceMeasureAxle.ToeZero;
                    _currentMeasureAxle.ToRightZero = _currentMeasureAxle.ToeZero;
                }
                else
                {
                    _referenceMeasureAxle.ToLeftZero = _referenceMeasureAxle.ToeZero;
                    _currentMeasureAxle.ToLeftZero = _currentMeasureAxle.ToeZero;
                }

                _stateMachine.Fire(Trigger.NextState);
            }
        }

        /// <summary>
        /// Polls the same reference side while the wheels are turned the other way, so toe must now
        /// go above 100.
        /// </summary>
        void InitNonSteeringSide100()
        {
            Ec.SimSet(120, 0);
            TurnSteeringWheel(true);
            _counterApprovedValue = 0;
            Ec.RepeatRequest(new MeasureControl.RequestModels.RequestModelBase[] { new MeasureControl.RequestModels.RequestModelToe(_referenceSide) });
        }

        /// <summary>
        /// Mirror of EnterSteeringSide100: four consecutive readings above 100 are needed before
        /// moving on.
        /// </summary>
        void EnterNonSteeringSide100(MeasureControl.RequestModels.RequestModelBase message)
        {
            if (message is MeasureControl.RequestModels.RequestModelToe req)
            {
                var toe = req.Toe;
                SetScaleValue(toe, 150, 25, 125);
                SetTurnWheelsAngle(45);

                // NotApproved and counting results are ignored here; polling continues until
                // Finished.
                if (CheckGoal(toe > 100) == GoalState.Finished)
                {
                    Ec.AbortRepeat();
                    _stateMachine.Fire(Trigger.NextState);
                }
            }
        }

        /// <summary>
        /// Fresh start point for HasDecreasedToGoal, with the turn scene shown.
        /// </summary>
        void InitDecreaseToCenter()
        {
            _previousValue = Double.NaN;
            TurnSteeringWheel(true);
            Ec.RepeatRequest(new MeasureControl.RequestModels.RequestModelBase[] { new MeasureControl.RequestModels.RequestModelToe(_referenceSide) });
        }

        /// <summary>
        /// Toe must fall into the band within 5 of zero, having gone down by more than 0.5 from the
        /// last reading outside it.
        /// </summary>
        void EnterDecreaseToCenter(MeasureControl.RequestModels.RequestModelBase message)
        {
            if (message is MeasureControl.RequestModels.RequestModelToe req)
            {
                var toe = req.Toe;
                SetScaleValue(toe, 50, 5, 0);

                // Unlike the other Go states, polling is not aborted here before NextState;
                // InitDecreaseCenterWheels then starts its own repeat request.
                if (HasDecreasedToGoal(toe, System.Math.Abs(toe) < 5))
                {
                    _stateMachine.Fire(Trigger.NextState);
                }
                else
                {
                    if (_restartMeasurement)
                    {
                        Ec.AbortRepeat();
                        _stateMachine.Fire(Trigger.Restart);
                    }
                }
            }
        }

        /// <summary>
        /// Count reset for four approved readings; _previousValue keeps the last reading outside
        /// the band.
        /// </summary>
        void InitDecreaseCenterWheels()
        {
            Ec.SimSet(2, 0);
            _counterApprovedValue = 0;
            Ec.RepeatRequest(new MeasureControl.RequestModels.RequestModelBase[] { new MeasureControl.RequestModels.RequestModelToe(_referenceSide) });
        }

        /// <summary>
        /// Same as EnterCenterWheels with the direction reversed: a rise of more than 0.5 restarts,
        /// and leaving the band goes back to DecreaseToCenter.
        /// </summary>
        void EnterDecreaseCenterWheels(MeasureControl.RequestModels.RequestModelBase message)
        {
            if (message is MeasureControl.RequestModels.RequestModelToe req)
            {
                var toe = req.Toe;
                SetScaleValue(toe, 50, 5, 0);
                TurnWheelsAngle = 0;
                // IsDecreasing allows a rise of up to 0.5 before treating the reading as a
                // reversal.
                if (!IsDecreasing(toe))
                {
                    Ec.AbortRepeat();
                    _stateMachine.Fire(Trigger.Restart);
                    return;
                }

                var goalState = CheckGoal(System.Math.Abs(toe) < 5 && IsDecreasing(toe));
                if (goalState == GoalState.ApprovedAndCounting)
                {

                }
                else if (goalState == GoalState.Finished)
                {
                    Ec.AbortRepeat();
                    _stateMachine.Fire(Trigger.NextState);
                }
                else
                {
                    Ec.AbortRepeat();
                    _stateMachine.Fire(Trigger.PreviousState);
                }
            }
        }

        /// <summary>
        /// Toe from both sides at centre after the swing to the second side.
        /// </summary>
        void InitMeasureRightToZero()
        {
            Ec.Request(new MeasureControl.RequestModels.RequestModelBase[] { new MeasureControl.RequestModels.RequestModelToeBoth() });
        }

        /// <summary>
        /// Stores the second zero on whichever side EnterMeasureZero did not fill.
        /// </summary>
        void EnterMeasureRightToZero(MeasureControl.RequestModels.RequestModelBase message)
        {
            if (message is MeasureControl.RequestModels.RequestModelToeBoth req)
            {
                if ((_rightSteer))
                {
                    _referenceMeasureAxle.ToLeftZero = GetReferenceAxleToe(req);
                    _currentMeasureAxle.ToLeftZero = GetCurrentAxleToe(req);
                }
                else
                {
                    _referenceMeasureAxle.ToRightZero = GetReferenceAxleToe(req);
                    _currentMeasureAxle.ToRightZero = GetCurrentAxleToe(req);
                }
                _stateMachine.Fire(Trigger.NextState);
            }
        }

        /// <summary>
        /// Runs on entry to Done: requests power off, calculates and stores results, then returns
        /// to the main menu.
        /// </summary>
        private void InitDone()
        {
            // Power off
            Ec.Request(new MeasureControl.RequestModels.RequestModelBase[] { new MeasureControl.RequestModels.RequestModelPowerOff(MeasureControl.EcSide.Both) });

            // A failure while calculating or saving is shown to the operator in a message box on
            // the UI thread rather than stopping the state machine.
            try
            {
                CalculateAndSave();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Something Went wrong in CalculateAndSave: " + ex.Message);
                this.Dispatcher.Invoke(() => MessageBox.Show(ex.Message));
            }
            // CalculateAndSave already leaves the menu when it succeeds; this call also leaves it
            // after an exception.
            LeaveMenu();
        }

        /// <summary>
        /// For right-hand drive the reference axle is read on the right with its right runout and
        /// side flag true; otherwise on the left with flag false. Each value is passed through
        /// Util.ItrackMath.GetCompensatedToe with Global.CenterLine.
        /// </summary>
        private double GetReferenceAxleToe(MeasureControl.RequestModels.RequestModelToeBoth msg)
        {
            if (_rightSteer)
            {
                return Util.ItrackMath.GetCompensatedToe(msg.RightToe, _referenceMeasureAxle.RunoutRight, Global.CenterLine, true);
            }
            else
            {
                return Util.ItrackMath.GetCompensatedToe(msg.LeftToe, _referenceMeasureAxle.RunoutLeft, Global.CenterLine, false);
            }
        }
        /// <summary>
        /// Reads the side opposite to GetReferenceAxleToe, using the current axle's runout for that
        /// side.
        /// </summary>
        private double GetCurrentAxleToe(MeasureControl.RequestModels.RequestModelToeBoth msg)
        {
            if (_rightSteer)
            {
                return Util.ItrackMath.GetCompensatedToe(msg.LeftToe, _currentMeasureAxle.RunoutLeft, Global.CenterLine, false);
            }
            else
            {
                return Util.ItrackMath.GetCompensatedToe(msg.RightToe, _currentMeasureAxle.RunoutRight, Global.CenterLine, true);
            }
        }

        /// <summary>
        /// Must run before any reading arrives: it builds Ec and both MeasuredAxle records that the
        /// state handlers write into, and it ends by firing Init.
        /// </summary>
        public void Activate()
        {
            // The XAML binds to the properties of this control directly.
            DataContext = this;


            // The null-conditional leaves UseSimulator false when the first head entry is null.
            UseSimulator = Global.CommunicationHead[0]?.Simulator == true;



            Global.HelpSystemService.SetBookmark(HomeBase.Interfaces.ItrackIIBookMark.MeasureTwinSteerPlay);

            // This flag mirrors every side choice below and in the handlers.
            _rightSteer = Persistance.DbHandler.Instance.IsRightHandDrive();
            _referenceMeasureAxle = new MeasuredAxle();
            _currentMeasureAxle = new MeasuredAxle();


            Wheel refSideWheel, refWheel, currentWheel, currSideWheel;

            Axle currAxle = Persistance.DbHandler.Instance.GetCurrentAxle(false);
            Axle currAxleAftAdj = Persistance.DbHandler.Instance.GetCurrentAxle(true);

            currentWheel = Persistance.DbHandler.Instance.GetCurrentWheel(false, false);
            currSideWheel = Persistance.DbHandler.Instance.GetCurrentWheel(true, false);

            // When the after-adjustment wheel has a runout, the after-adjustment wheels replace
            // the current ones for runout.
            if (Persistance.DbHandler.Instance.GetCurrentWheel(false, true).ToeRunout != Persistance.DbHandler.NoValue)
            {
                currentWheel = Persistance.DbHandler.Instance.GetCurrentWheel(false, true);
                currSideWheel = Persistance.DbHandler.Instance.GetCurrentWheel(true, true);
            }


            // The wheel fetched with first argument false supplies the left runout and the one
            // fetched with true the right runout.
            _currentMeasureAxle.RunoutLeft = currentWheel.ToeRunout;
            _currentMeasureAxle.RunoutRight = currSideWheel.ToeRunout;
            _currentMeasureAxle.TotalToe = currAxle.TotalToe;

            // An after-adjustment total toe above the NoValue sentinel replaces the current total
            // toe.
            if (currAxleAftAdj != null)
                if (currAxleAftAdj.TotalToe > Persistance.DbHandler.NoValue)
                    _currentMeasureAxle.TotalToe = currAxleAftAdj.TotalToe;

            // Both lifted steering axle types show the Tag axle picture and use the alternate
            // formula in CalculateAndSave; every other type uses Steering.
            switch (currAxle.AxleType)
            {
                case (int)AxleTypes.Driving_Lifted_steering_axle:
                case (int)AxleTypes.Lifted_steering_axle:
                    SceneAxle = ResourcePlayers.TwinSteerContainer.AxleType.Tag;
                    break;
                default:
                    SceneAxle = ResourcePlayers.TwinSteerContainer.AxleType.Steering;
                    break;
            }

            // Mode
            if (currAxle.TwinsteerPlay > Persistance.DbHandler.NoValue)
                MeasureMode = Global.MeasurementMode.After_Adjustement;
            else
                MeasureMode = Global.MeasurementMode.Before_Adjustement;


            // Param axle and wheels

            List<Wheel> currWheelsLeft = new List<Wheel>();
            List<Wheel> currWheelsRight = new List<Wheel>();
            List<Wheel> afterWheelsLeft = new List<Wheel>();
            List<Wheel> afterWheelsRight = new List<Wheel>();

            // The last argument selects which axle's wheels are returned; the first entry of each
            // list is taken as the reference wheel.
            Persistance.DbHandler.Instance.GetAxlesAndWheels(out currWheelsLeft, out currWheelsRight, false, 1);
            Persistance.DbHandler.Instance.GetAxlesAndWheels(out afterWheelsLeft, out afterWheelsRight, true, 1);

            // Set reference data
            // Reference axle should use post adjustment values if they exists else use current measurement
            if (afterWheelsLeft != null && afterWheelsLeft.Count > 0 && afterWheelsLeft[0].ToeRunout != Persistance.DbHandler.NoValue)
            {
                // The right-side list is indexed without a count check; it is assumed to be filled
                // whenever the left one is.
                refWheel = afterWheelsLeft[0];
                refSideWheel = afterWheelsRight[0];
            }
            else
            {
                refWheel = currWheelsLeft[0];
                refSideWheel = currWheelsRight[0];
            }

            // The reference runouts come from whichever wheel set was chosen above.
            _referenceMeasureAxle.RunoutLeft = refWheel.ToeRunout;
            _referenceMeasureAxle.RunoutRight = refSideWheel.ToeRunout;

            var currOrdDtl = Persistance.DbHandler.Instance.CurrentOrderDetail;

            // A new controller is created on every activation; the old one was disposed when the
            // control was hidden.
            Ec = new MeasureControl.EventControl
            {
                UseSmallScales = currOrdDtl.UseScalesOnVehicle,
                ScalesIsReversed = false
            };
            // Both subscriptions are removed again in UserControl_IsVisibleChanged before Ec is
            // disposed.
            Ec.OnButton += Ec_OnButton;
            Ec.OnRequest += Ec_OnRequest;
            Ec.SimSetTimerInterval(500);



            // Right-hand drive uses the reference axle's right wheel and the current axle's left
            // wheel; otherwise the reference axle's left wheel and the current axle's right wheel.
            if (_rightSteer)
            {
                _referenceWheel = refSideWheel;
                _currentMeasureWheel = currentWheel;
                _referenceSide = MeasureControl.EcSide.Right;
                Side = ResourcePlayers.TwinSteerContainer.SideEnum.Right;
            }
            else
            {
                _referenceWheel = refWheel;
                _currentMeasureWheel = currSideWheel;
                _referenceSide = MeasureControl.EcSide.Left;
                Side = ResourcePlayers.TwinSteerContainer.SideEnum.Left;
            }

            Unit = Global.HomeBaseConfiguration.UnitTOE;

            TurnWheelsAngle = 0;
            SteerAngle = Double.NaN;
            // NaN keeps the scale empty until the first toe reading arrives.
            ShowOkButton = true;

            // Power on
            Ec.Request(new MeasureControl.RequestModels.RequestModelBase[] { new MeasureControl.RequestModels.RequestModelPowerOn(MeasureControl.EcSide.Both) });

            // Power on is requested first, then Init moves from Idle to Setup.
            _stateMachine.Fire(Trigger.Init);
        }

        /// <summary>
        /// Every controller reply enters the state machine here; the current state's internal
        /// transition picks the handler, and states without one log it as unhandled.
        /// </summary>
        private void Ec_OnRequest(object sender, MeasureControl.RequestModels.RequestModelBase e)
        {
            try
            {
                // Any exception thrown while the machine processes the message, including one from
                // a state handler, is caught and only written to the console.
                _stateMachine.Fire(_requestTrigger, e);
            }
            catch (Exception)
            {
                Console.WriteLine("Something Went wrong in Ec_OnRequest");
            }
        }

        /// <summary>
        /// Button events are only handled in Setup, where they start head alignment.
        /// </summary>
        private void Ec_OnButton(object sender, MeasureControl.ButtonMessageModel e)
        {
            try
            {
                _stateMachine.Fire(_buttonTrigger, e);
            }
            catch (Exception)
            {
                Console.WriteLine("Something Went wrong in Ec_OnButton");
            }

        }
        /// <summary>
        /// Result of CheckGoal for one reading: failed, passed but not yet often enough, or passed
        /// enough times in a row.
        /// </summary>
        enum GoalState
        {
            NotApproved,
            ApprovedAndCounting,
            Finished
        };
        /// <summary>
        /// Counts consecutive passing readings and switches the scene between hold (passing) and
        /// turn (failing). Example: -110, -105, -120, -101 in SteeringSide100 give counts 1 to 4,
        /// and the fourth returns Finished; a -90 in between resets the count to zero.
        /// </summary>
        private GoalState CheckGoal(Boolean isGoalOK)
        {
            if (isGoalOK)
            {
                _counterApprovedValue++;
                TurnSteeringWheel(false);
            }
            else
            {
                _counterApprovedValue = 0;
                TurnSteeringWheel(true);
                return GoalState.NotApproved;
            }
            // More than 3 means the fourth consecutive approved reading finishes the step.
            if (_counterApprovedValue > 3)
            {
                return GoalState.Finished;
            }
            else
            {
                return GoalState.ApprovedAndCounting;
            }

        }

        /// <summary>
        /// True once the reading is in the goal and has risen by more than 0.5 since the last
        /// reading outside it.
        /// </summary>
        private Boolean HasIncreasedToGoal(double value, Boolean isGoalOk)
        {
            return HasReachedGoal(value, isGoalOk, true);
        }

        /// <summary>
        /// True once the reading is in the goal and has fallen by more than 0.5 since the last
        /// reading outside it.
        /// </summary>
        private Boolean HasDecreasedToGoal(double value, Boolean isGoalOk)
        {
            return HasReachedGoal(value, isGoalOk, false);
        }

        /// <summary>
        /// Works on _previousValue, which the caller's Init resets to NaN; the first reading only
        /// becomes the start point and returns false.
        /// </summary>
        private Boolean HasReachedGoal(double value, Boolean isGoalOk, Boolean increasing)
        {
            if (Double.IsNaN(_previousValue))
            {
                _previousValue = value;
                return false;
            }
            // In simulation any second reading counts as reached.
            if (UseSimulator) return true;

            // A 0.5 margin keeps measurement noise from counting as movement.
            var conditional = increasing ? value > _previousValue + 0.5 : value < _previousValue - 0.5;
            if (isGoalOk && conditional)
            {
                return true;
            }
            // Reaching the goal without the required movement, for example starting already inside
            // the window, sets the restart flag the caller acts on.
            if (isGoalOk && !conditional)
            {
                _restartMeasurement = true;
            }
            // _previousValue only follows readings outside the goal, so once inside, the
            // comparison is always against the last reading before it.
            if (!isGoalOk)
            {
                _previousValue = value;
            }
            return false;

        }

        /// <summary>
        /// Permits a drop of up to 0.5; with _previousValue NaN the comparison is false, so the
        /// reading counts as not increasing.
        /// </summary>
        private Boolean IsIncreasing(double value)
        {
            return value > _previousValue - 0.5;
        }

        /// <summary>
        /// Permits a rise of up to 0.5; with _previousValue NaN the result is false.
        /// </summary>
        private Boolean IsDecreasing(double value)
        {
            return value < _previousValue + 0.5;
        }

        /// <summary>
        /// Runs from InitDone after all four measurement stops; writes to the before- or
        /// after-adjustment records according to MeasureMode.
        /// </summary>
        private void CalculateAndSave()
        {
            // Activate picked the mode from whether play was already stored, so a second run
            // updates the after-adjustment records.
            bool afterAdjustment = MeasureMode == Global.MeasurementMode.After_Adjustement;

            Axle currAxle = Persistance.DbHandler.Instance.GetCurrentAxle(afterAdjustment);
            Wheel currWheelLeft = Persistance.DbHandler.Instance.GetCurrentWheel(false, afterAdjustment);
            Wheel currWheelRight = Persistance.DbHandler.Instance.GetCurrentWheel(true, afterAdjustment);

            // All outputs default to the NoValue sentinel and are saved as such when the
            // calculation is skipped.
            double ratio = Persistance.DbHandler.NoValue;
            double TSToeLeft = Persistance.DbHandler.NoValue;
            double TSToeRight = Persistance.DbHandler.NoValue;
            double TwinsteerPlay = Persistance.DbHandler.NoValue;
            double TwinSteer = Persistance.DbHandler.NoValue;

            // Calculate
            if (System.Math.Abs(_referenceMeasureAxle.Toe30 - _referenceMeasureAxle.ToeZero) > 0.1)
            {
                // Scales the reference axle's swing to the current axle's. Example: reference -30
                // to 0 and current -24 to 0 give 24 / 30 = 0.8.
                ratio = System.Math.Abs((_currentMeasureAxle.Toe30 - _currentMeasureAxle.ToeZero) / (_referenceMeasureAxle.Toe30 - _referenceMeasureAxle.ToeZero));

                // Special formula is used here for calculation
                if (currAxle.AxleType == (int)AxleTypes.Driving_Lifted_steering_axle || currAxle.AxleType == (int)AxleTypes.Lifted_steering_axle)
                {
                    // Lifted steering axles subtract the scaled reference zero. Example: TotalToe
                    // 0.2, ratio 0.8, zeros 0.5 and 0.5 on the left give 0.2 - (0.5 - 0.4) = 0.1;
                    // zeros 0.3 and 0.5 on the right give 0.3, so play is 0.2 and TwinSteer is 0.1
                    // - 0.1 = 0.
                    TSToeLeft = _currentMeasureAxle.TotalToe - (_currentMeasureAxle.ToLeftZero - _referenceMeasureAxle.ToLeftZero * ratio);
                    TSToeRight = _currentMeasureAxle.TotalToe - (_currentMeasureAxle.ToRightZero - _referenceMeasureAxle.ToRightZero * ratio);
                    TwinsteerPlay = System.Math.Abs(TSToeLeft - TSToeRight);
                    TwinSteer = TSToeLeft - (0.5 * TwinsteerPlay);

                }
                else
                {
                    // Other axle types add the scaled reference zero instead, and TwinSteer adds
                    // half the play to the left value.
                    TSToeLeft = _currentMeasureAxle.TotalToe - (_currentMeasureAxle.ToLeftZero + _referenceMeasureAxle.ToLeftZero * ratio);
                    TSToeRight = _currentMeasureAxle.TotalToe - (_currentMeasureAxle.ToRightZero + _referenceMeasureAxle.ToRightZero * ratio);
                    TwinsteerPlay = System.Math.Abs(TSToeLeft - TSToeRight);
                    TwinSteer = TSToeLeft + (0.5 * TwinsteerPlay);
                }
            }


            // Save
            currAxle.Ratio = ratio;
            // Results are saved even when only defaults are set, so a skipped calculation
            // overwrites older values with NoValue.
            currAxle.TwinSteer = TwinSteer;
            currAxle.TwinsteerPlay = TwinsteerPlay;
            currWheelLeft.Toe_LTZ = TSToeLeft;
            currWheelRight.Toe_RTZ = TSToeRight;

            // Wheels are saved before the axle, both under the axle's id.
            Persistance.DbHandler.Instance.SaveWheels(currAxle.AxleId, currWheelLeft, currWheelRight);
            Persistance.DbHandler.Instance.SaveAxle(currAxle.AxleId, currAxle);


            // The screen returns to the main menu as soon as results are stored.
            LeaveMenu();
        }

        /// <summary>
        /// Marshals the menu switch to the UI thread so state handlers running elsewhere can call
        /// it.
        /// </summary>
        private void LeaveMenu()
        {
            this.Dispatcher.Invoke(new Action(() => MenuBase.ActivateMenu(MenuBase.MenuEnum.Main)));
        }

        /// <summary>
        /// Goes straight to the main menu; stopping the machine and disposing Ec are left to the
        /// visibility handler.
        /// </summary>
        private void HomeTile_Click(object sender, EventArgs e)
        {
            MenuBase.ActivateMenu(MenuBase.MenuEnum.Main);
        }

        /// <summary>
        /// Only Setup permits OkPressed; in any other state the press is logged as unhandled.
        /// </summary>
        private void OKTile_Click(object sender, EventArgs e)
        {
            _stateMachine.Fire(Trigger.OkPressed);
        }

        /// <summary>
        /// Angles are given for left-hand drive and negated for right-hand drive, so -45 becomes
        /// 45.
        /// </summary>
        private void SetTurnWheelsAngle(double angle)
        {
            TurnWheelsAngle = _rightSteer ? -angle : angle;
        }

        /// <summary>
        /// For right-hand drive the range and approved band change sign so the scale reads the
        /// other way; the centre value is passed unchanged.
        /// </summary>
        private void SetScaleValue(double Value, int ScaleRange, int ApprovedRange, int CenterRange)
        {
            if (_rightSteer)
            {
                ScaleRange = -ScaleRange;
                ApprovedRange = -ApprovedRange;
            }
            SteerAngleConfig = new ResourcePlayers.TwinSteerContainer.SteerAngleConfiguration
            {
                Range = ScaleRange,
                ApprovedRange = ApprovedRange,
                ZeroPoint = CenterRange
            };
            SteerAngle = Value;
        }

        /// <summary>
        /// True shows the steering-wheel turning scene and false the hold scene; CheckGoal switches
        /// between them on each reading.
        /// </summary>
        public void TurnSteeringWheel(bool turn)
        {
            Scene = turn ? ResourcePlayers.TwinSteerContainer.SceneEnum.SteerangleTurn : ResourcePlayers.TwinSteerContainer.SceneEnum.SteerangleHold;
        }
        /// <summary>
        /// Runs when the control is hidden and tears down the current run, so the next Activate
        /// starts with a new Ec.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue == false)
            {
                // Stops the simulator timer before anything else so no new simulated reading
                // arrives during teardown.
                Ec.SimSetTimerInterval(-1);
                // Idle is permitted from every state, and from Idle itself as reentry, so this
                // works at any step.
                _stateMachine.Fire(Trigger.Idle);
                // Handlers are detached before Dispose so a late reply cannot reach the machine
                // through a disposed controller.
                Ec.OnRequest -= Ec_OnRequest;
                Ec.OnButton -= Ec_OnButton;
                Ec.Dispose();
            }
        }

    }
}
