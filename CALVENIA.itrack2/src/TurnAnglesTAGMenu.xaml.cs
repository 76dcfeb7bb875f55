/*
 * Runs a guided turn-angle measurement as a Stateless state machine. The steps are setup, head
 * alignment, centring, a straight-ahead reading, a turn to each side with optional maximum-turn
 * camber readings, and recentring, after which results are calculated and saved. Activate loads
 * the order, axle, frame centre line and wheel records, creates the EventControl, subscribes to
 * its request and button events and fires Init. Each sensor reply comes in through Ec_OnRequest as
 * a parameterised Message trigger that the current state handles as an internal transition. Init
 * methods run on state entry and send a single or repeating request, while Enter methods consume
 * replies, update the bound properties and fire NextState once a reading is accepted. The captured
 * toe and camber fields are shared across states and read by CalculateAndSave when Done is
 * entered.
 */
namespace CALVENIA.itrack2
{
    using CALVENIA.HomeBase.Interfaces;
    using CALVENIA.itrack2.MeasureControl;
    using CALVENIA.itrack2.MeasureControl.RequestModels;
    using CALVENIA.itrack2.Persistance;
    using CALVENIA.itrack2.ResourcePlayers;
    using CALVENIA.itrack2.Util;
    using CALVENIA.Math;
    using Stateless;
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;

    public partial class TurnAnglesTAGMenu : UserControl, CALVENIA.itrack2.Interfaces.IView, INotifyPropertyChanged
    {
        #region ( IView interface )

        /// <summary>
        /// Reads the global setting on every get; this class raises no PropertyChanged for it.
        /// </summary>
        public ScaleIndicatorType ScaleIndicator
        {
            get => Global.ScaleIndicator;
        }

        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters call this without
        /// arguments. A blank name is dropped rather than raised, because WPF treats an empty name
        /// as "all properties changed".
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion // end: ( IView interface )
        /// <summary>
        /// Returns the language service's translation object, re-read on every get and never
        /// announced through PropertyChanged by this class.
        /// </summary>
        public object Translate
        {
            get => Global.LanguageService.Translate;
        }

        /// <summary>
        /// Scene, Side, Indicator, Value, ValueApproved and MeasureMode share one pattern: store
        /// the backing field, then raise PropertyChanged with no equality check. Assigning the
        /// current value therefore still notifies bindings.
        /// </summary>
        public TurnAnglesContainer.SceneEnum Scene
        {
            get => _Scene;

            set
            {
                _Scene = value;
                OnPropertyChanged();
            }
        }

        public TurnAnglesContainer.SideEnum Side
        {
            get => _Side;

            set
            {
                _Side = value;
                OnPropertyChanged();
            }
        }

        public TurnAnglesContainer.IndicatorEnum Indicator
        {
            get => _Indicator;

            set
            {
                _Indicator = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Holds the live reading of the current positioning step. It is compensated toe while
        /// centring, degrees while turning, and NaN when the sensor returned NaN.
        /// </summary>
        public double Value
        {
            get => _Value;

            set
            {
                _Value = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// True when the latest non-NaN reading fell inside the current step's acceptance window.
        /// </summary>
        public bool ValueApproved
        {
            get => _ValueApproved;

            set
            {
                _ValueApproved = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set in Activate. CalculateAndSave uses it to choose whether the before- or
        /// after-adjustment axle and wheel records receive the results.
        /// </summary>
        public Global.MeasurementMode MeasureMode
        {
            get => _MeasureMode;
            set
            {
                _MeasureMode = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Transitions between these states are defined in SetupStateMachine. MaxWheelsRight and
        /// MaxWheelsLeft are reached only when MeasureMaxTurn is enabled at the moment NextState
        /// fires.
        /// </summary>
        internal enum States
        {
            Idle,
            AlignMeasureHeads,
            Setup,
            CenterWheels,
            MeasureZero,
            WheelsRight20,
            MeasureWheelsRight20,
            MaxWheelsRight,
            WheelsLeft20,
            MeasureWheelsLeft20,
            MaxWheelsLeft,
            ReCenterWheels,
            Done
        }

        /// <summary>
        /// Message and ButtonMessage carry payloads bound in SetupStateMachine. Idle is accepted by
        /// every configured state. NextState is fired by this class itself, and OkPressed comes
        /// from the OK tile.
        /// </summary>
        public enum Trigger
        {
            Idle,
            Init,
            Message,
            ButtonMessage,
            NextState,
            OkPressed
        }

        /// <summary>
        /// Created anew in every Activate and disposed when the control is hidden; every request
        /// and every simulated value goes through it.
        /// </summary>
        private EventControl? _ec;

        /// <summary>
        /// Queued firing mode means a Fire issued inside an entry action or internal transition
        /// runs only after the current one finishes. That lets handlers fire NextState in the
        /// middle of their own processing.
        /// </summary>
        private StateMachine<States, Trigger>? _stateMachine;
        /// <summary>
        /// Firing Message or ButtonMessage must go through these wrappers so the payload reaches
        /// the configured handlers with the right type.
        /// </summary>
        private StateMachine<States, Trigger>.TriggerWithParameters<RequestModelBase>? _requestTrigger;
        private StateMachine<States, Trigger>.TriggerWithParameters<ButtonMessageModel>? _buttonTrigger;

        /// <summary>
        /// Recreated on every entry to Setup using the EventControl that exists at that moment.
        /// </summary>
        private ExtendedDemoSimulator? _demoSimulator;

        /// <summary>
        /// Front distances from the latest RequestModelDistanceBoth reply. Both stay NaN until the
        /// first reply, and CheckDistanceIfBothMeasHeadsAreAligned treats NaN as not aligned.
        /// </summary>
        private double _leftFrontDistance = double.NaN;
        private double _rightFrontDistance = double.NaN;
        /// <summary>
        /// Set when the user cancels an alignment dialog, so the alignment loop stops
        /// re-requesting; EnterSetup clears it again.
        /// </summary>
        private bool _leavingMenu;
        /// <summary>
        /// A max-turn camber reading only counts once its magnitude exceeds the matching 20-turn
        /// camber magnitude by this much. For example, a right camber of 1.5 at the 20 position
        /// needs a reading beyond 3.5.
        /// </summary>
        private const double _camberLimit = 2.0;
        /// <summary>
        /// Used for two checks: the left-right head distance difference, and each head against its
        /// wheel's stored front distance. For example, 1000.2 against 1000.8 differs by 0.6 and
        /// passes, while 1000.0 against 1000.8 differs by 0.8 and fails.
        /// </summary>
        private const double _distanceTolerance = 0.7;
        /// <summary>
        /// Centring accepts a compensated toe whose magnitude is below 3.0, in the units
        /// GetCompensatedToe returns; no degree conversion happens in the centring steps.
        /// </summary>
        private const double _itrackLimit = 3.0;
        /// <summary>
        /// Loaded in Activate. The wheels supply ToeRunout for every toe compensation and
        /// FrontDistance for the alignment check.
        /// </summary>
        private HomeBase.cs.OrderDetail? _orderDetail;
        private HomeBase.cs.Wheel? _leftWheel;
        private HomeBase.cs.Wheel? _rightWheel;

        /// <summary>
        /// Reference value for max-turn stability. It is not reset between the right and left
        /// max-turn steps, so the left step starts from the last right reference.
        /// </summary>
        private double _oldCamber = 0;
        /// <summary>
        /// Centre line of the frame chosen in Activate, passed to every GetCompensatedToe call.
        /// </summary>
        private double _CentreLine = 0;
        private double _leftToeZero = 0;
        private double _rightToeZero = 0;
        /// <summary>
        /// Counts consecutive accepted readings in the current repeating step. It is reset on entry
        /// to each such step and on any reading outside the window.
        /// </summary>
        private double _counterApprovedValue = 0;
        private double _rightCamberZero = 0;
        private double _leftCamberZero = 0;

        /// <summary>
        /// Captured in MeasureWheelsLeft20; the 20Right group below is captured in
        /// MeasureWheelsRight20. Each Measure state takes the first combined reply it receives.
        /// </summary>
        private double _leftToe20Left = 0;
        private double _rightToe20Left = 0;
        private double _leftCamber20Left = 0;
        private double _rightCamber20Left = 0;

        private double _leftToe20Right = 0;
        private double _rightToe20Right = 0;
        private double _leftCamber20Right = 0;
        private double _rightCamber20Right = 0;

        /// <summary>
        /// Filled during the max-turn steps and written to the wheels only when MeasureMaxTurn is
        /// enabled at save time.
        /// </summary>
        private double _leftCamberMaxTurn = 0;
        private double _rightCamberMaxTurn = 0;

        private TurnAnglesContainer.SceneEnum _Scene;
        private TurnAnglesContainer.SideEnum _Side;
        private TurnAnglesContainer.IndicatorEnum _Indicator;
        private double _Value;
        private bool _ValueApproved;
        private Global.MeasurementMode _MeasureMode;

        /// <summary>
        /// The machine starts in Idle and nothing runs until Activate fires Init. SetupStateMachine
        /// must finish before any trigger can fire.
        /// </summary>
        public TurnAnglesTAGMenu()
        {
            // build in designer method
            this.InitializeComponent();

            // Create state machine and setup pinchers
            _stateMachine = new StateMachine<States, Trigger>(States.Idle, FiringMode.Queued);
            // Stateless throws on unhandled triggers by default. Here they are logged instead, so
            // a late sensor reply or an OK press in a state that does not accept it is ignored.
            _stateMachine.OnUnhandledTrigger((state, trigger) => this.PrintUnhandledTrigger(state, trigger));

            this.SetupStateMachine();
        }

        private void PrintUnhandledTrigger(States state, Trigger trigger)
        {
            string message = "Unhandled trigger in TurnAnglesTAGMenu, state = " + state.ToString() + ", trigger = " + trigger.ToString();
            Global.Logger.Debug(message ?? "");
        }

        /// <summary>
        /// Every state except Idle permits the Idle trigger, which the visibility handler uses to
        /// abandon a run from anywhere. Idle itself re-enters on Idle and goes to Setup on Init.
        /// </summary>
        private void SetupStateMachine()
        {
            // The payload types are bound before any InternalTransition refers to these wrappers.
            _requestTrigger = _stateMachine.SetTriggerParameters<RequestModelBase>(Trigger.Message);
            _buttonTrigger = _stateMachine.SetTriggerParameters<ButtonMessageModel>(Trigger.ButtonMessage);

            _stateMachine.Configure(States.Idle)
                .PermitReentry(Trigger.Idle)
                .Permit(Trigger.Init, States.Setup)
                .OnEntry(EnterIdle);

            // Setup advances to head alignment either on the OK tile or on a button message from
            // the EventControl.
            _stateMachine.Configure(States.Setup)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.OkPressed, States.AlignMeasureHeads)
                .PermitIf(_buttonTrigger, States.AlignMeasureHeads)
                .OnEntry(EnterSetup);

            // Entry sends one distance request, and each reply is handled in place. The handler
            // either fires NextState or sends another request, forming a loop until the heads are
            // aligned or the user cancels.
            _stateMachine.Configure(States.AlignMeasureHeads)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.CenterWheels)
                .OnEntry(InitAlignMeasureHeads)
                .InternalTransition(_requestTrigger, (message, t) => EnterAlignMeasureHeads(message));

            // This and the following measuring states all follow the same pattern: entry starts
            // requests, and replies are handled in place without leaving the state until NextState
            // or Idle.
            _stateMachine.Configure(States.CenterWheels)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.MeasureZero)
                .OnEntry(InitCenterWheels)
                .InternalTransition(_requestTrigger, (message, t) => EnterCenterWheels(message));

            _stateMachine.Configure(States.MeasureZero)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.WheelsRight20)
                .OnEntry(InitMeasureZero)
                .InternalTransition(_requestTrigger, (message, t) => EnterMeasureZero(message));

            _stateMachine.Configure(States.WheelsRight20)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.MeasureWheelsRight20)
                .Permit(Trigger.OkPressed, States.MeasureWheelsRight20)
                .OnEntry(InitWheelsRight20)
                .InternalTransition(_requestTrigger, (message, t) => EnterWheelsRight20(message));

            // Both guards read MeasureMaxTurn when NextState fires and are mutually exclusive, so
            // exactly one destination applies.
            _stateMachine.Configure(States.MeasureWheelsRight20)
                .Permit(Trigger.Idle, States.Idle)
                .PermitIf(Trigger.NextState, States.MaxWheelsRight, () => Global.HomeBaseConfiguration.MeasureMaxTurn)
                .PermitIf(Trigger.NextState, States.WheelsLeft20, () => !Global.HomeBaseConfiguration.MeasureMaxTurn)

                .OnEntry(InitMeasureWheelsRight20)
                .InternalTransition(_requestTrigger, (message, t) => EnterMeasureWheelsRight20(message));

            // OkPressed lets the user skip the max-turn stability wait; it goes to the same state
            // as NextState.
            _stateMachine.Configure(States.MaxWheelsRight)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.OkPressed, States.WheelsLeft20)
                .Permit(Trigger.NextState, States.WheelsLeft20)

                .OnEntry(InitMaxWheelsRight)
                .InternalTransition(_requestTrigger, (message, t) => EnterMaxWheelsRight(message));

            _stateMachine.Configure(States.WheelsLeft20)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.MeasureWheelsLeft20)
                .Permit(Trigger.OkPressed, States.MeasureWheelsLeft20)

                .OnEntry(InitWheelsLeft20)
                .InternalTransition(_requestTrigger, (message, t) => EnterWheelsLeft20(message));

            // Same branching as the right side, with ReCenterWheels in place of WheelsLeft20 when
            // max-turn is disabled.
            _stateMachine.Configure(States.MeasureWheelsLeft20)
                .Permit(Trigger.Idle, States.Idle)
                .PermitIf(Trigger.NextState, States.MaxWheelsLeft, () => Global.HomeBaseConfiguration.MeasureMaxTurn)
                .PermitIf(Trigger.NextState, States.ReCenterWheels, () => !Global.HomeBaseConfiguration.MeasureMaxTurn)

                .OnEntry(InitMeasureWheelsLeft20)
                .InternalTransition(_requestTrigger, (message, t) => EnterMeasureWheelsLeft20(message));

            _stateMachine.Configure(States.MaxWheelsLeft)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.OkPressed, States.ReCenterWheels)
                .Permit(Trigger.NextState, States.ReCenterWheels)

                .OnEntry(InitMaxWheelsLeft)
                .InternalTransition(_requestTrigger, (message, t) => EnterMaxWheelsLeft(message));

            // Recentring is the last positioning step before results are calculated.
            _stateMachine.Configure(States.ReCenterWheels)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.Done)

                .OnEntry(InitReCenterWheels)
                .InternalTransition(_requestTrigger, (message, t) => EnterReCenterWheels(message));

            // Done accepts only Idle; its entry action calculates, saves and leaves the menu.
            _stateMachine.Configure(States.Done)
                .Permit(Trigger.Idle, States.Idle)

                .OnEntry(InitDone);
        }

        /// <summary>
        /// Tells an internal transition from a real state change by comparing the machine's current
        /// state with the transition destination.
        /// </summary>
        private void OnEachStateTransition(StateMachine<States, Trigger>.Transition transition)
        {
            if (_stateMachine.State.Equals(transition.Destination))
            {
                // Internal transition. 
            }
            else
            {
                // State transition, change button state.
            }
        }

        /// <summary>
        /// Entering Idle does nothing itself; event unsubscription and disposal happen in the
        /// visibility handler.
        /// </summary>
        private void EnterIdle()
        {
        }

        /// <summary>
        /// The simulator is built here rather than in the constructor because the EventControl only
        /// exists after Activate. Clearing _leavingMenu lets the alignment loop run again on a new
        /// activation.
        /// </summary>
        private void EnterSetup()
        {
            _demoSimulator = new ExtendedDemoSimulator(_ec);
            _leavingMenu = false;
        }

        private void InitAlignMeasureHeads()
        {
            // The reply comes back through Ec_OnRequest as a Message trigger and is handled by
            // EnterAlignMeasureHeads.
            _ec.Request(new RequestModelDistanceBoth());
        }

        /// <summary>
        /// Replies of any other type are ignored. After the user cancels a dialog, no new request
        /// is sent, so the loop ends.
        /// </summary>
        private void EnterAlignMeasureHeads(RequestModelBase message)
        {
            if (message is RequestModelDistanceBoth distRes2)
            {
                _leftFrontDistance = distRes2.LeftFrontDistance;
                _rightFrontDistance = distRes2.RightFrontDistance;

                // The check may show blocking dialogs on the UI thread through Dispatcher.Invoke,
                // so this handler waits for the user's answer.
                if (this.CheckDistanceIfBothMeasHeadsAreAligned())
                {
                    _stateMachine.Fire(Trigger.NextState);
                }
                else if (!_leavingMenu)
                    this.InitAlignMeasureHeads();
            }
        }

        /// <summary>
        /// In demo mode the simulated toe is set to start at 0 with goal 0. The first NextValue
        /// clamps to 0 and, since the gap is below 8, cuts the step from 4.0 to 0.4.
        /// </summary>
        private void InitCenterWheels()
        {
            _demoSimulator.ConfigToe(0.0, false, 4.0);
            _demoSimulator.NextValue();
            this.Scene = TurnAnglesContainer.SceneEnum.Straight;
            _counterApprovedValue = 0;
            // Only the left toe is polled; replies keep coming until AbortRepeat is called.
            _ec.RepeatRequest(new RequestModelToe(EcSide.Left) { TargetValidation = false });
        }

        /// <summary>
        /// Value first takes the raw toe so a NaN reading is shown as NaN; a valid reading is then
        /// replaced with the compensated toe.
        /// </summary>
        private void EnterCenterWheels(RequestModelBase message)
        {
            if (message is RequestModelToe toeRes)
            {
                Value = toeRes.Toe;
                if (!double.IsNaN(toeRes.Toe))
                {
                    Value = ItrackMath.GetCompensatedToe(toeRes.Toe, _leftWheel.ToeRunout, _CentreLine, false);
                    // The step advances on the fourth consecutive accepted reading. For example,
                    // readings 1.2, 0.8, 5.0, 0.3, 0.2, 0.1, 0.0 give counts 1, 2, 0, 1, 2, 3, 4,
                    // and NextState fires on the seventh reply.
                    if (System.Math.Abs(Value) < _itrackLimit)
                    {
                        _counterApprovedValue += 1;
                        ValueApproved = true;
                    }
                    else
                    {
                        _counterApprovedValue = 0;
                        ValueApproved = false;
                    }

                    // Repeats are aborted before firing so no further toe replies reach this
                    // state. The return skips the simulator step, because the next state's entry
                    // configures its own.
                    if (_counterApprovedValue > 3)
                    {
                        _ec.AbortRepeat();
                        _stateMachine.Fire(Trigger.NextState);
                        return;
                    }
                }
                // A NaN reading leaves the counter unchanged but still advances the simulator.
                _demoSimulator.NextValue();
            }
        }

        private void InitMeasureZero()
        {
            _ec.Request(new RequestModelToeCamberBoth());
        }

        /// <summary>
        /// The straight-ahead baseline: toes are compensated with the left flag false and the right
        /// flag true, and cambers are stored raw. The first combined reply is accepted without a
        /// stability check.
        /// </summary>
        private void EnterMeasureZero(RequestModelBase message)
        {
            if (message is RequestModelToeCamberBoth toeCamberRes)
            {
                _leftToeZero = ItrackMath.GetCompensatedToe(toeCamberRes.LeftToe, _leftWheel.ToeRunout, _CentreLine, false);
                _rightToeZero = ItrackMath.GetCompensatedToe(toeCamberRes.RightToe, _rightWheel.ToeRunout, _CentreLine, true);
                _leftCamberZero = toeCamberRes.LeftCamber;
                _rightCamberZero = toeCamberRes.RightCamber;
                _stateMachine.Fire(Trigger.NextState);
            }
        }

        /// <summary>
        /// In demo mode the toe ramps down from -1 in steps of 3 toward -345, with camber held at
        /// 35. Once within 6 of the goal, for example at -340, the step drops to 0.3.
        /// </summary>
        private void InitWheelsRight20()
        {
            _demoSimulator.ConfigToe(-345.0, false, 3.0, -1.0, 35.0);
            _demoSimulator.NextValue();
            this.Scene = TurnAnglesContainer.SceneEnum.Left20;
            _counterApprovedValue = 0;
            // Only the right side is polled here.
            _ec.RepeatRequest(new RequestModelOneScaleToe(EcSide.Right) { TargetValidation = false });
        }

        private void EnterWheelsRight20(RequestModelBase message)
        {
            if (message is RequestModelOneScaleToe toeRes)
            {
                if (!double.IsNaN(toeRes.Toe))
                {
                    // Adjust the received value with the compensation value for TOE from the wheel as well as the centrum line value.
                    double compRightToe = ItrackMath.GetCompensatedToe(toeRes.Toe, _rightWheel.ToeRunout, _CentreLine, true);
                    // Convert the value from milliradians to degrees.
                    double deg_RightToe = Angle.RadiansToDegrees(compRightToe / 1000.0);
                    Value = deg_RightToe;
                    // The window is exclusive on both ends. For example, a compensated -349
                    // becomes -0.349 rad, about -20.0 degrees, and is accepted; -335 becomes about
                    // -19.19 degrees, is rejected and resets the counter.
                    if (deg_RightToe < -19.5 && deg_RightToe > -20.5)
                    {
                        ValueApproved = true;
                        _counterApprovedValue += 1;
                    }
                    else
                    {
                        ValueApproved = false;
                        _counterApprovedValue = 0;
                    }

                    if (_counterApprovedValue > 3)
                    {
                        _ec.AbortRepeat();
                        _stateMachine.Fire(Trigger.NextState);
                        return;
                    }
                }
                else
                {
                    // A NaN reading blanks the display but keeps the counter, so a dropout does
                    // not break a run of accepted readings.
                    Value = double.NaN;
                }

                _demoSimulator.NextValue();
            }
        }

        private void InitMeasureWheelsRight20()
        {
            // One combined reading of both sides at the current turn position.
            _ec.Request(new RequestModelOneScaleToeCamberBoth());
        }

        /// <summary>
        /// Stores the snapshot into the 20Right fields. The NextState fired afterwards branches on
        /// MeasureMaxTurn.
        /// </summary>
        private void EnterMeasureWheelsRight20(RequestModelBase message)
        {
            if (message is RequestModelOneScaleToeCamberBoth toeCamberRes)
            {
                // Adjust the toe with the wheels runout and centerline.
                _leftToe20Right = ItrackMath.GetCompensatedToe(toeCamberRes.LeftToe, _leftWheel.ToeRunout, _CentreLine, false);
                _rightToe20Right = ItrackMath.GetCompensatedToe(toeCamberRes.RightToe, _rightWheel.ToeRunout, _CentreLine, true);
                _leftCamber20Right = toeCamberRes.LeftCamber;
                _rightCamber20Right = toeCamberRes.RightCamber;
                _stateMachine.Fire(Trigger.NextState);
            }
        }

        /// <summary>
        /// In demo mode the camber ramps up from 34 in steps of 0.4 toward 84. The indicator starts
        /// off, and only the right camber is polled.
        /// </summary>
        private void InitMaxWheelsRight()
        {
            _demoSimulator.ConfigCamber(84.0, true, 0.4, 34);
            _demoSimulator.NextValue();
            _counterApprovedValue = 0;
            this.Scene = TurnAnglesContainer.SceneEnum.MaxLeft;
            this.Indicator = TurnAnglesContainer.IndicatorEnum.Right_Off;
            _ec.RepeatRequest(new RequestModelCamber(EcSide.Right));
        }

        /// <summary>
        /// A reading counts only beyond the 20-turn camber magnitude plus 2.0. Each counted reading
        /// whose magnitude lies within 0.6 of the reference magnitude raises the counter; any other
        /// becomes the new reference and resets the counter. The reference is not moved while
        /// readings stay within range, so drift is measured from where the run began.
        /// </summary>
        private void EnterMaxWheelsRight(RequestModelBase message)
        {
            if (message is RequestModelCamber camberRes)
            {
                _rightCamberMaxTurn = camberRes.Camber;
                // A NaN reading turns the indicator off and leaves both the counter and the
                // simulator untouched.
                if (double.IsNaN(_rightCamberMaxTurn))
                {
                    this.Indicator = TurnAnglesContainer.IndicatorEnum.Right_Off;
                }
                else
                {
                    // Readings at or below the threshold leave the counter unchanged but still
                    // step the simulator. For example, with a 20-turn camber of 1.0 the threshold
                    // is 3.0.
                    if (System.Math.Abs(_rightCamberMaxTurn) > System.Math.Abs(_rightCamber20Right) + _camberLimit)
                    {
                        // Starting from reference 0, readings 10.0, 10.3, 10.1, 10.5, 10.2, 10.4,
                        // 10.0 give counts 0, 1, 2, 3, 4, 5, 6. The indicator turns on at 4, and
                        // the step finishes at 6.
                        if (System.Math.Abs(_oldCamber) < System.Math.Abs(_rightCamberMaxTurn) - 0.6 ||
                                System.Math.Abs(_oldCamber) > System.Math.Abs(_rightCamberMaxTurn) + 0.6)
                        {
                            _oldCamber = _rightCamberMaxTurn;
                            _counterApprovedValue = 0;
                        }
                        else
                        {
                            _counterApprovedValue += 1;
                        }
                        if (_counterApprovedValue > 3)
                        {
                            this.Indicator = TurnAnglesContainer.IndicatorEnum.Right_On;
                        }
                        else
                        {
                            this.Indicator = TurnAnglesContainer.IndicatorEnum.Right_Off;
                        }

                        if (_counterApprovedValue > 5)
                        {
                            _ec.AbortRepeat();
                            _stateMachine.Fire(Trigger.NextState);
                            return;
                        }
                    }
                    _demoSimulator.NextValue();
                }
            }
        }

        private void InitWheelsLeft20()
        {
            // In demo mode the toe ramps down from -1 in steps of 1.5 toward -345, with camber
            // held at -35; only the left side is polled.
            _demoSimulator.ConfigToe(-345.0, false, 1.5, -1.0, -35.0);
            _demoSimulator.NextValue();

            this.Scene = TurnAnglesContainer.SceneEnum.Right20;
            _counterApprovedValue = 0;
            _ec.RepeatRequest(new RequestModelOneScaleToe(EcSide.Left) { TargetValidation = false });
        }

        /// <summary>
        /// Uses the left wheel's runout with the false flag and the same exclusive -20.5 to -19.5
        /// degree window as the right turn.
        /// </summary>
        private void EnterWheelsLeft20(RequestModelBase message)
        {
            if (message is RequestModelOneScaleToe toeRes)
            {
                if (!double.IsNaN(toeRes.Toe))
                {
                    // Adjust the received data with the compensation value for TOE from the wheel, also use centrum line value.
                    double comp_LeftToe = ItrackMath.GetCompensatedToe(toeRes.Toe, _leftWheel.ToeRunout, _CentreLine, false);
                    // Convert the data from milliradians to degrees.
                    double deg_LeftToe = Angle.RadiansToDegrees(comp_LeftToe / 1000.0);
                    Value = deg_LeftToe;
                    if (deg_LeftToe < -19.5 && deg_LeftToe > -20.5)
                    {
                        ValueApproved = true;
                        _counterApprovedValue += 1;
                    }
                    else
                    {
                        ValueApproved = false;
                        _counterApprovedValue = 0;
                    }

                    if (_counterApprovedValue > 3)
                    {
                        _ec.AbortRepeat();
                        _stateMachine.Fire(Trigger.NextState);
                        return;
                    }
                }
                else
                {
                    Value = double.NaN;
                }
                _demoSimulator.NextValue();
            }
        }

        private void InitMeasureWheelsLeft20()
        {
            // One combined reading of both sides, stored into the 20Left fields.
            _ec.Request(new RequestModelOneScaleToeCamberBoth());
        }

        /// <summary>
        /// The first reply is accepted. The NextState fired afterwards goes to MaxWheelsLeft or
        /// ReCenterWheels depending on MeasureMaxTurn.
        /// </summary>
        private void EnterMeasureWheelsLeft20(RequestModelBase message)
        {
            if (message is RequestModelOneScaleToeCamberBoth toeCamberRes)
            {
                // Adjust the toe values with wheel runout and centreline.
                _leftToe20Left = ItrackMath.GetCompensatedToe(toeCamberRes.LeftToe, _leftWheel.ToeRunout, _CentreLine, false);
                _rightToe20Left = ItrackMath.GetCompensatedToe(toeCamberRes.RightToe, _rightWheel.ToeRunout, _CentreLine, true);
                _leftCamber20Left = toeCamberRes.LeftCamber;
                _rightCamber20Left = toeCamberRes.RightCamber;
                _stateMachine.Fire(Trigger.NextState);
            }
        }

        private void InitMaxWheelsLeft()
        {
            // In demo mode the camber ramps down from -35 in steps of 0.4 toward -84.
            _demoSimulator.ConfigCamber(-84.0, false, 0.4, -35.0);
            _demoSimulator.NextValue();
            _counterApprovedValue = 0;
            this.Scene = TurnAnglesContainer.SceneEnum.MaxRight;
            this.Indicator = TurnAnglesContainer.IndicatorEnum.Left_Off;
            _ec.RepeatRequest(new RequestModelCamber(EcSide.Left));
        }

        /// <summary>
        /// Mirrors the right max-turn logic with the left fields. Because magnitudes are compared,
        /// a reference of 10.0 carried over from the right step and a reading of -10.2 count as
        /// within range.
        /// </summary>
        private void EnterMaxWheelsLeft(RequestModelBase message)
        {
            if (message is RequestModelCamber camberRes)
            {
                _leftCamberMaxTurn = camberRes.Camber;
                if (double.IsNaN(_leftCamberMaxTurn))
                {
                    this.Indicator = TurnAnglesContainer.IndicatorEnum.Left_Off;
                }
                else
                {
                    if (System.Math.Abs(_leftCamberMaxTurn) > System.Math.Abs(_leftCamber20Left) + _camberLimit)
                    {
                        if (System.Math.Abs(_oldCamber) < System.Math.Abs(_leftCamberMaxTurn) - 0.6 ||
                                System.Math.Abs(_oldCamber) > System.Math.Abs(_leftCamberMaxTurn) + 0.6)
                        {
                            _oldCamber = _leftCamberMaxTurn;
                            _counterApprovedValue = 0;
                        }
                        else
                            _counterApprovedValue += 1;

                        if (_counterApprovedValue > 3)
                        {
                            this.Indicator = TurnAnglesContainer.IndicatorEnum.Left_On;
                        }
                        else
                        {
                            this.Indicator = TurnAnglesContainer.IndicatorEnum.Left_Off;
                        }

                        if (_counterApprovedValue > 5)
                        {
                            _ec.AbortRepeat();
                            _stateMachine.Fire(Trigger.NextState);
                            return;
                        }
                    }
                    _demoSimulator.NextValue();
                }
            }
        }

        private void InitReCenterWheels()
        {
            // In demo mode the toe ramps up from -200.1 in steps of 1 toward 0.
            _demoSimulator.ConfigToe(0.0, true, 1, -200.1, 0.0);
            _demoSimulator.NextValue();
            _counterApprovedValue = 0;
            this.Scene = TurnAnglesContainer.SceneEnum.Straight;
            _ec.RepeatRequest(new RequestModelToe(EcSide.Left) { TargetValidation = false });
        }

        /// <summary>
        /// Same acceptance rule as initial centring: a compensated left toe below 3.0 in magnitude,
        /// counted until four in a row.
        /// </summary>
        private void EnterReCenterWheels(RequestModelBase message)
        {
            if (message is RequestModelToe toeRes)
            {
                Value = toeRes.Toe;
                if (!double.IsNaN(toeRes.Toe))
                {
                    Value = ItrackMath.GetCompensatedToe(toeRes.Toe, _leftWheel.ToeRunout, _CentreLine, false);
                    if (System.Math.Abs(Value) < _itrackLimit)
                    {
                        _counterApprovedValue += 1;
                        ValueApproved = true;
                    }
                    else
                    {
                        _counterApprovedValue = 0;
                        ValueApproved = false;
                    }

                    if (_counterApprovedValue > 3)
                    {
                        _ec.AbortRepeat();
                        _stateMachine.Fire(Trigger.NextState);
                        return;
                    }
                }
                _demoSimulator.NextValue();
            }
        }

        /// <summary>
        /// In demo mode, two cross-side values are replaced before saving: left toe at the right
        /// turn becomes the negated left toe at the left turn, and right toe at the left turn
        /// becomes the negated right toe at the right turn.
        /// </summary>
        private void InitDone()
        {
            if (_demoSimulator.Active)
            {
                _leftToe20Right = -_leftToe20Left;
                _rightToe20Left = -_rightToe20Right;
            }

            // Calculation or database exceptions are reported to the console and in a message box;
            // the menu is left whether or not saving succeeded.
            try
            {
                CalculateAndSave();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Something Went wrong in CalculateAndSave: " + ex.Message);
                // Dispatcher.Invoke runs the message box on the control's UI thread and waits
                // until it closes.
                this.Dispatcher.Invoke(() => MessageBox.Show(ex.Message));
            }
            LeaveMenu();
        }

        // IView interface method
        public void Activate()
        {
            // Order matters here: records are loaded before the EventControl is built, handlers
            // are attached before the power-on request, and Init fires last so EnterSetup sees the
            // new EventControl.
            _orderDetail = DbHandler.Instance.CurrentOrderDetail;

            Global.HelpSystemService.SetBookmark(ItrackIIBookMark.MeasureTurnangles);

            // The starting scene depends on the order's single-sided flag.
            Scene = CALVENIA.itrack2.Persistance.DbHandler.Instance.CurrentOrderDetail.SinglesidedSteerbox ? TurnAnglesContainer.SceneEnum.Left20 : TurnAnglesContainer.SceneEnum.Straight;

            this.Indicator = TurnAnglesContainer.IndicatorEnum.Hide;

            var currentAxle = DbHandler.Instance.GetCurrentAxle(false);
            // If the before-adjustment axle already holds a Toot20Left value above NoValue, this
            // run counts as after-adjustment.
            if (currentAxle.Toot20Left > DbHandler.NoValue)
            {
                this.MeasureMode = Global.MeasurementMode.After_Adjustement;
                var currentFrame = DbHandler.Instance.GetCurrentFrame(true);
                _CentreLine = DbHandler.Instance.GetCenterLine(currentFrame.FrameNumber);
                _leftWheel = DbHandler.Instance.GetCurrentWheel(rightWheel: false, isAfter: true);
                _rightWheel = DbHandler.Instance.GetCurrentWheel(rightWheel: true, isAfter: true);
                //check is camber and toe have been measured
                if (_leftWheel.ToeRunout == DbHandler.NoValue)
                {
                    currentFrame = DbHandler.Instance.GetCurrentFrame(false);
                    _CentreLine = DbHandler.Instance.GetCenterLine(currentFrame.FrameNumber);
                    _leftWheel = DbHandler.Instance.GetCurrentWheel(rightWheel: false, isAfter: false);
                    _rightWheel = DbHandler.Instance.GetCurrentWheel(rightWheel: true, isAfter: false);
                }
            }
            else
            {
                this.MeasureMode = Global.MeasurementMode.Before_Adjustement;
                var currentFrame = DbHandler.Instance.GetCurrentFrame(false);
                _CentreLine = DbHandler.Instance.GetCenterLine(currentFrame.FrameNumber);
                _leftWheel = DbHandler.Instance.GetCurrentWheel(rightWheel: false, isAfter: false);
                _rightWheel = DbHandler.Instance.GetCurrentWheel(rightWheel: true, isAfter: false);
            }

            // Scale options come from the current order.
            _ec = new EventControl() { UseSmallScales = _orderDetail.UseScalesOnVehicle, ScalesIsReversed = _orderDetail.ScalesIsReverse };

            _ec.OnButton += Ec_OnButton;
            _ec.OnRequest += Ec_OnRequest;
            // Powers on both sides before the state machine starts.
            _ec.Request(new RequestModelPowerOn(EcSide.Both));

            // Activation of the machine state.
            _stateMachine.Fire(Trigger.Init);
        }

        /// <summary>
        /// Every EventControl reply enters the state machine here. Exceptions from the handler
        /// chain are printed without details and dropped, so they do not propagate to the event
        /// source.
        /// </summary>
        private void Ec_OnRequest(object? sender, RequestModelBase e)
        {
            try
            {
                _stateMachine.Fire(_requestTrigger, e);
            }
            catch (Exception)
            {
                System.Console.WriteLine("Something Went wrong in Ec_OnRequest");
            }
        }
        /// <summary>
        /// Hardware button messages enter as ButtonMessage; only Setup reacts to them, and other
        /// states log them as unhandled.
        /// </summary>
        private void Ec_OnButton(object? sender, ButtonMessageModel e)
        {
            try
            {
                _stateMachine.Fire(_buttonTrigger, e);
            }
            catch (Exception)
            {
                System.Console.WriteLine("Something Went wrong in Ec_OnButton");
            }
        }

        /// <summary>
        /// Reads the axle and wheels for the current mode, copies the captured fields into them,
        /// derives the axle and wheel values, then saves. The argument orders of the left and right
        /// Calculations calls differ from each other; each must match its own method's signature.
        /// </summary>
        private void CalculateAndSave()
        {
            bool isAfterAdjustment = MeasureMode == Global.MeasurementMode.After_Adjustement;
            var currentAxle = DbHandler.Instance.GetCurrentAxle(isAfterAdjustment);
            var currentLeftWheel = DbHandler.Instance.GetCurrentWheel(rightWheel: false, isAfterAdjustment);
            var currentRightWheel = DbHandler.Instance.GetCurrentWheel(rightWheel: true, isAfterAdjustment);
            currentLeftWheel.Toe0Turn = _leftToeZero;
            currentLeftWheel.Toe20LeftTurn = _leftToe20Left;
            currentLeftWheel.Toe20RightTurn = _leftToe20Right;
            currentLeftWheel.Camber0Turn = _leftCamberZero;
            currentLeftWheel.Camber20LeftTurn = _leftCamber20Left;
            currentLeftWheel.Camber20RightTurn = _leftCamber20Right;

            currentRightWheel.Toe0Turn = _rightToeZero;
            currentRightWheel.Toe20LeftTurn = _rightToe20Left;
            currentRightWheel.Toe20RightTurn = _rightToe20Right;
            currentRightWheel.Camber0Turn = _rightCamberZero;
            currentRightWheel.Camber20LeftTurn = _rightCamber20Left;
            currentRightWheel.Camber20RightTurn = _rightCamber20Right;

            // Both values are stored as magnitudes, and the third argument is the sum of the two
            // straight-ahead toes.
            currentAxle.Toot20Left = System.Math.Abs(CALVENIA.Math.Calculations.CalcTOOTLeft(currentLeftWheel.Toe20LeftTurn, currentRightWheel.Toe20LeftTurn, currentLeftWheel.Toe0Turn + currentRightWheel.Toe0Turn));
            currentAxle.Toot20Right = System.Math.Abs(CALVENIA.Math.Calculations.CalcTOOTRight(currentLeftWheel.Toe20RightTurn, currentRightWheel.Toe20RightTurn, currentLeftWheel.Toe0Turn + currentRightWheel.Toe0Turn));

            // Caster and KPI must be assigned before the max-turn block, which reads them back
            // from the wheels.
            currentLeftWheel.Caster = CALVENIA.Math.Calculations.CalcCasterLeft(_leftCamberZero, _leftCamber20Left, _leftToeZero, _leftToe20Right, _leftCamber20Right, _leftToe20Left);
            currentRightWheel.Caster = CALVENIA.Math.Calculations.CalcCasterRight(_rightCamberZero, _rightCamber20Left, _rightToeZero, _rightCamber20Right, _rightToe20Left, _rightToe20Right);

            currentLeftWheel.KPI = CALVENIA.Math.Calculations.CalcKPILeft(_leftCamberZero, _leftCamber20Left, _leftToeZero, _leftCamber20Right, _leftToe20Left, _leftToe20Right);
            currentRightWheel.KPI = CALVENIA.Math.Calculations.CalcKPIRight(_rightCamberZero, _rightCamber20Left, _rightToeZero, _rightToe20Right, _rightToe20Left, _rightCamber20Right);


            // MeasureMaxTurn is read again at save time; when it is off, both max-turn values are
            // stored as NoValue.
            if (Global.HomeBaseConfiguration.MeasureMaxTurn)
            {
                currentLeftWheel.CamberMaxTurn = _leftCamberMaxTurn;
                currentLeftWheel.ToeMaxTurn = System.Math.Abs(CALVENIA.Math.Calculations.CalcMaxTurnLeftA(currentLeftWheel.KPI, currentLeftWheel.Caster, currentLeftWheel.CamberMaxTurn, currentLeftWheel.Camber0Turn));

                currentRightWheel.CamberMaxTurn = _rightCamberMaxTurn;
                currentRightWheel.ToeMaxTurn = System.Math.Abs(CALVENIA.Math.Calculations.CalcMaxTurnRightA(currentRightWheel.KPI, currentRightWheel.Caster, currentRightWheel.CamberMaxTurn, currentRightWheel.Camber0Turn));
            }
            else
            {
                currentLeftWheel.CamberMaxTurn = DbHandler.NoValue;
                currentLeftWheel.ToeMaxTurn = DbHandler.NoValue;

                currentRightWheel.CamberMaxTurn = DbHandler.NoValue;
                currentRightWheel.ToeMaxTurn = DbHandler.NoValue;
            }

            // Wheels are saved before the axle, both keyed by the current axle id.
            DbHandler.Instance.SaveWheels(currentAxle.AxleId, currentLeftWheel, currentRightWheel);
            DbHandler.Instance.SaveAxle(currentAxle.AxleId, currentAxle);
        }

        /// <summary>
        /// Goes straight to the main menu without calculating or saving.
        /// </summary>
        private void HomeTile_Click(object sender, EventArgs e)
        {
            MenuBase.ActivateMenu(MenuBase.MenuEnum.Main);
        }

        private void LeaveMenu()
        {
            // Dispatcher.Invoke lets this be called from any thread while the menu switch runs on
            // the control's UI thread.
            this.Dispatcher.Invoke(() => MenuBase.ActivateMenu(MenuBase.MenuEnum.Main));
        }

        private void OKTile_Click(object sender, EventArgs e)
        {
            // In states that do not accept OkPressed, the press is only logged by the
            // unhandled-trigger handler.
            this._stateMachine.Fire(Trigger.OkPressed);
        }

        private bool CheckDistanceIfBothMeasHeadsAreAligned()
        {
            bool status = true;

            // NaN makes status false. The difference check below still runs, but a NaN difference
            // is never greater than the tolerance, so no dialog appears.
            if (double.IsNaN(_leftFrontDistance) || double.IsNaN(_rightFrontDistance))
            {
                status = false;
            }

            // For example, 1000.0 and 1001.0 differ by 1.0, which exceeds 0.7, so the dialog is
            // shown and status stays false.
            if (System.Math.Abs(_leftFrontDistance - _rightFrontDistance) > _distanceTolerance)
            {
                status = false;
                // WEIRD LOOKING CODE THAT IS THIS WAY BECAUSE OF WPF PROBLEMS WITH DISPATCHER AND THE DIALOGS
                this.Dispatcher.Invoke(() =>
                {
                    dialogs.HeadsNotAligned _dlg = new dialogs.HeadsNotAligned();
                    if (!_dlg.IsActive)
                    {
                        _dlg.NotOnSameAxle();
                        // ShowDialog returns bool?, so only an explicit false leaves the menu;
                        // true or null keep the alignment loop requesting.
                        if (false == _dlg.ShowDialog())
                        {
                            _leavingMenu = true;
                            LeaveMenu();
                        }
                        _dlg.Close();
                    }
                });
            }


            // This runs only when the earlier checks passed and both heads are more than 0.7 off
            // the front distances stored for the wheels. Confirming the dialog keeps status true;
            // cancelling it leaves the menu.
            if (status && System.Math.Abs(_rightFrontDistance - _rightWheel.FrontDistance) > _distanceTolerance && System.Math.Abs(_leftFrontDistance - _leftWheel.FrontDistance) > _distanceTolerance)
            {
                // WEIRD LOOKING CODE THAT IS THIS WAY BECAUSE OF WPF PROBLEMS WITH DISPATCHER AND THE DIALOGS
                this.Dispatcher.Invoke(() =>
                {
                    // Shown only when both heads are off their wheels' stored front distances, not
                    // when just one is.
                    dialogs.HeadsNotSelectedAxle _dlg = new dialogs.HeadsNotSelectedAxle(dialogs.HeadsNotSelectedAxle.Buttons.Both);
                    if (!_dlg.IsActive)
                    {
                        // Cancelling leaves the menu, while confirming keeps status true so
                        // alignment proceeds.
                        if (false == _dlg.ShowDialog())
                        {
                            _dlg.Close();
                            _leavingMenu = true;
                            LeaveMenu();
                        }
                        else
                        {
                            _dlg.Close();

                            status = true;
                        }
                    }
                });
            }
            // After a cancel, _leavingMenu forces false, so the caller neither advances nor sends
            // another request.
            return status && !_leavingMenu;
        }

        /// <summary>
        /// On hiding, the run is dropped to Idle from any state, the handlers are detached and the
        /// EventControl is disposed. Becoming visible does nothing here.
        /// </summary>
        private void MeasureMenu_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!((bool)e.NewValue))
            {
                _stateMachine.Fire(Trigger.Idle);
                _ec.OnRequest -= Ec_OnRequest;
                _ec.OnButton -= Ec_OnButton;
                _ec.Dispose();
            }
        }

        /// <summary>
        /// When the first communication head is in simulator mode, this class feeds synthetic toe
        /// and camber values through SimSet, ramping one of them toward a goal on each NextValue
        /// call.
        /// </summary>
        private class ExtendedDemoSimulator
        {
            private EventControl _ec;

            private bool _simulatorActive;

            public bool Active
            {
                get => _simulatorActive;
                private set => _simulatorActive = value;
            }

            /// <summary>
            /// A one-time reduction of the step by a factor of 10 near the goal; each Config call
            /// re-arms it.
            /// </summary>
            private bool _slowdownActive = false;
            private bool _increasing = false;
            private double _stepSize = 1.0;
            private double _toeValue = 0.0;
            private double _camberValue = 0.0;

            /// <summary>
            /// A NaN goal disables ramping for that quantity. Each Config method sets one goal and
            /// clears the other.
            /// </summary>
            private double _toeGoal = double.NaN;
            private double _camberGoal = double.NaN;

            /// <summary>
            /// When the simulator is inactive, the EventControl is never stored and every public
            /// method returns early.
            /// </summary>
            public ExtendedDemoSimulator(EventControl ec)
            {
                this.Active = Global.CommunicationHead[0].Simulator;

                if (this.Active)
                    _ec = ec;
            }

            /// <summary>
            /// The camber value given here is held constant while the toe ramps.
            /// </summary>
            public void ConfigToe(double goalValue, bool increasing, double stepSize = 1.0, double startValue = 0.0, double camberValue = 0.0)
            {
                if (!this.Active)
                    return;

                _toeValue = startValue;
                _toeGoal = goalValue;
                _increasing = increasing;
                _stepSize = stepSize;
                _camberValue = camberValue;

                _slowdownActive = false;
                _camberGoal = double.NaN;
            }

            /// <summary>
            /// The toe keeps whatever value the previous configuration left it at.
            /// </summary>
            public void ConfigCamber(double goalValue, bool increasing, double stepSize = 1.0, double startValue = 0.0)
            {
                if (!this.Active)
                    return;

                _camberValue = startValue;
                _camberGoal = goalValue;
                _increasing = increasing;
                _stepSize = stepSize;

                _slowdownActive = false;
                _toeGoal = double.NaN;
            }

            /// <summary>
            /// Moves the active value one step toward its goal, or clamps to the goal once it is
            /// reached or passed. The step is cut by 10 once, when the gap is below two steps. For
            /// example, ramping from -200.1 up by 1 reaches -1.1, where the gap of 1.1 is below 2,
            /// so the step becomes 0.1 until the value reaches 0.
            /// </summary>
            public void NextValue()
            {
                if (!this.Active)
                    return;

                if (!double.IsNaN(_toeGoal))
                {
                    if (_increasing)
                    {
                        // An increment can pass the goal by less than one step; the next call then
                        // clamps the value to the goal.
                        if (_toeValue < _toeGoal)
                            _toeValue += _stepSize;
                        else
                            _toeValue = _toeGoal;
                    }
                    else
                    {
                        if (_toeValue > _toeGoal)
                            _toeValue -= _stepSize;
                        else
                            _toeValue = _toeGoal;
                    }

                    if (System.Math.Abs(_toeGoal - _toeValue) < _stepSize * 2.0 && _slowdownActive == false)
                    {
                        _slowdownActive = true;
                        _stepSize /= 10.0;
                    }

                }

                if (!double.IsNaN(_camberGoal))
                {
                    if (_increasing)
                    {
                        if (_camberValue < _camberGoal)
                            _camberValue += _stepSize;
                        else
                            _camberValue = _camberGoal;
                    }
                    else
                    {
                        if (_camberValue > _camberGoal)
                            _camberValue -= _stepSize;
                        else
                            _camberValue = _camberGoal;
                    }

                    if (System.Math.Abs(_camberGoal - _camberValue) < _stepSize * 2.0 && _slowdownActive == false)
                    {
                        _slowdownActive = true;
                        _stepSize /= 10.0;
                    }
                }
                // Both values are sent on every call, even though only one is ramping.
                _ec.SimSet(_toeValue, _camberValue);
            }
        }
    }
}
