/*
 * Runs the turn-angle measurement screen as a Stateless state machine. It guides the operator
 * through aligning both measuring heads, centring the wheels, turning to 20 degrees left and
 * right, optionally turning to full lock, and centring again, then stores toe, camber, caster, KPI
 * and TOOT results. Activate loads the order, axle, frame and wheels, opens an EventControl and
 * fires Init. Each reply the EventControl raises comes back as a parameterised trigger and is
 * handled by the Enter method of the current state; that state's Init method sent the request.
 * Captured angles live in private fields until InitDone computes and saves them, and hiding the
 * control returns the machine to Idle and disposes the EventControl.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.itrack2.Interfaces;
using CALVENIA.itrack2.MeasureControl;
using CALVENIA.itrack2.MeasureControl.RequestModels;
using CALVENIA.itrack2.Persistance;
using CALVENIA.itrack2.ResourcePlayers;
using CALVENIA.itrack2.Util;
using CALVENIA.itrack2.dialogs;
using CALVENIA.Math;
using CALVENIA.WPFUtilities;
using Stateless;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;

namespace CALVENIA.itrack2
{
    public partial class TurnAnglesMenu : UserControl, Interfaces.IView, System.ComponentModel.INotifyPropertyChanged
    {
        public ScaleIndicatorType ScaleIndicator => Global.ScaleIndicator;

        #region PropertyChanged events and OnPropertyChanged

        #region PropertyChanged

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Notifies WPF, that the property with <paramref name="propertyName"/> has been changed.
        /// </summary>
        /// <param name="propertyName">Name of the changed property.</param>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // Empty or whitespace names are dropped, so this never raises the WPF notification
            // that an empty name would mean, namely that all properties changed.
            if (!string.IsNullOrWhiteSpace(propertyName))
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets a translation container with all active translations used in the binding system.
        /// </summary>
        public dynamic Translate => Global.LanguageService.Translate;

        /// <summary>
        /// Picture shown for the current step. EnterIdle resets it to None, each Init method sets
        /// its own scene, and Activate picks Left20 or Straight from the order. Like the other
        /// setters here, it raises PropertyChanged on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public ResourcePlayers.TurnAnglesContainer.SceneEnum Scene
        {
            get { return _Scene; }
            set
            {
                _Scene = value;
                OnPropertyChanged(nameof(Scene));
            }
        }
        public ResourcePlayers.TurnAnglesContainer.SideEnum Side
        {
            get { return _Side; }
            set
            {
                _Side = value;
                OnPropertyChanged(nameof(Side));
            }
        }
        /// <summary>
        /// Lamp shown during the full-lock steps. Activate hides it, and MaxLeft and MaxRight
        /// switch it between Off and On as the camber reading steadies.
        /// </summary>
        public ResourcePlayers.TurnAnglesContainer.IndicatorEnum Indicator
        {
            get { return _Indicator; }
            set
            {
                _Indicator = value;
                OnPropertyChanged(nameof(Indicator));
            }
        }
        /// <summary>
        /// Live reading for the guided steps: compensated toe while centring, and degrees while
        /// turning to 20. It is set to NaN when the head delivers no reading.
        /// </summary>
        public double Value
        {
            get { return _Value; }
            set
            {
                _Value = value;
                OnPropertyChanged(nameof(Value));
            }
        }
        /// <summary>
        /// True while the latest reading lies inside the current step's window. It does not advance
        /// the step by itself, because that needs a run of such readings.
        /// </summary>
        public bool ValueApproved
        {
            get { return _ValueApproved; }
            set
            {
                _ValueApproved = value;
                OnPropertyChanged(nameof(ValueApproved));
            }
        }
        /// <summary>
        /// Set by Activate and read back by CalculateAndSave to choose between the
        /// before-adjustment and after-adjustment axle and wheel records.
        /// </summary>
        public Global.MeasurementMode MeasureMode
        {
            get { return _MeasureMode; }
            set
            {
                _MeasureMode = value;
                OnPropertyChanged(nameof(MeasureMode));
            }
        }

        #endregion
        #region private Fields

        /// <summary>
        /// Created anew on every Activate and disposed when the control is hidden. Every request
        /// and every reply of the measurement passes through it.
        /// </summary>
        EventControl _ec = null;
        OrderDetail _orderDetail;
        Wheel _leftWheel;
        Wheel _rightWheel;
        /// <summary>
        /// Reference camber for the full-lock stability check. It is replaced only when a reading
        /// lies more than 0.6 away in absolute value, and it keeps its value from MaxLeft into
        /// MaxRight.
        /// </summary>
        double _oldCamber = 0;
        /// <summary>
        /// Centre line of the chosen frame. It is passed, together with each wheel's ToeRunout,
        /// into every toe compensation.
        /// </summary>
        double _CentreLine;
        /// <summary>
        /// Captured toe and camber at straight ahead, 20 degrees left and 20 degrees right, for
        /// both wheels. Each one is written by its Measure step and read by CalculateAndSave.
        /// </summary>
        double _leftToeZero;
        double _rightToeZero;
        /// <summary>
        /// Number of consecutive approved readings in the current step. Each Init method of a
        /// guided step resets it to zero.
        /// </summary>
        double _counterApprovedValue;
        double _rightCamberZero;
        double _leftCamberZero;
        double _leftToe20Left;
        double _rightToe20Left;
        double _leftCamber20Left;
        double _rightCamber20Left;
        double _leftToe20Right;
        double _rightToe20Right;
        double _leftCamber20Right;
        double _rightCamber20Right;
        /// <summary>
        /// Camber at full lock, captured by MaxLeft and MaxRight. It is only saved when
        /// MeasureMaxTurn is configured.
        /// </summary>
        double _leftCamberMaxTurn;
        double _rightCamberMaxTurn;
        ResourcePlayers.TurnAnglesContainer.SceneEnum _Scene;
        ResourcePlayers.TurnAnglesContainer.SideEnum _Side;
        ResourcePlayers.TurnAnglesContainer.IndicatorEnum _Indicator;
        double _Value;
        bool _ValueApproved;
        Global.MeasurementMode _MeasureMode;
        Stateless.StateMachine<States, Trigger> _stateMachine;
        Stateless.StateMachine<States, Trigger>.TriggerWithParameters<RequestModelBase> _requestTrigger;
        Stateless.StateMachine<States, Trigger>.TriggerWithParameters<ButtonMessageModel> _buttonTrigger;
        /// <summary>
        /// NaN until the first distance reply arrives. CheckDistanceIfBothMeasHeadsAreAligned fails
        /// while either value is NaN.
        /// </summary>
        double _leftFrontDistance = double.NaN;
        double _rightFrontDistance = double.NaN;
        /// <summary>
        /// Set when the operator cancels an alignment dialog, which stops EnterAlignMeasureHeads
        /// from re-requesting distances. EnterSetup clears it for the next run.
        /// </summary>
        bool _leavingMenu;

        ExtendedDemoSimulator _demoSimulator;
        /// <summary>
        /// Margin that a full-lock camber must exceed beyond the 20-degree camber before its
        /// stability is judged. The simulator also divides its step size by this value when it
        /// slows down.
        /// </summary>
        const double _camberLimit = 10;
        /// <summary>
        /// Allowed difference, in the units of the distance replies, between the two heads and
        /// between each head and its stored wheel FrontDistance.
        /// </summary>
        const double _distanceTolerance = 0.7;

        #endregion

        #region Constructor, Activate, StateMachine

        /// <summary> Constructor </summary>
        public TurnAnglesMenu()
        {
            InitializeComponent();
            // Queued firing mode makes a Fire issued inside an entry action or internal
            // transition, as the Enter methods do with NextState, run only after the current
            // transition has finished, instead of re-entering the machine.
            _stateMachine = new Stateless.StateMachine<States, Trigger>(States.Idle, FiringMode.Queued);
            // Triggers that the current state does not accept are logged rather than thrown. A
            // stray reply, or an OK press in a state without OkPressed, is therefore ignored.
            _stateMachine.OnUnhandledTrigger((state, trigger) => PrintUnhandledTrigger(state, trigger));
            SetupStateMachine();

        }
        void PrintUnhandledTrigger(States state, Trigger trigger)
        {
            Global.Logger.Debug("Unhandled trigger in TurnAnglesMenu, state = " + state.ToString() + ", trigger = " + trigger.ToString());
        }


        /// <summary>
        /// Every state returns to Idle on Idle. Each measuring state takes replies as an internal
        /// transition, so its entry action, which sends the request, does not run again for each
        /// reply.
        /// </summary>
        void SetupStateMachine()
        {
            // Binds the payload types, so that Ec_OnRequest and Ec_OnButton can pass the reply
            // object into the state machine.
            _requestTrigger = _stateMachine.SetTriggerParameters<RequestModelBase>(Trigger.Message);
            _buttonTrigger = _stateMachine.SetTriggerParameters<ButtonMessageModel>(Trigger.ButtonMessage);

            // Reentry lets Idle be fired while already idle and still rerun EnterIdle.
            _stateMachine.Configure(States.Idle)
                .PermitReentry(Trigger.Idle)
                .Permit(Trigger.Init, States.Setup)
                .OnEntry(EnterIdle);

            // Either the OK tile or a button message from the EventControl moves on to head
            // alignment.
            _stateMachine.Configure(States.Setup)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.OkPressed, States.AlignMeasureHeads)
                .PermitIf(_buttonTrigger, States.AlignMeasureHeads)
                .OnEntry(EnterSetup);

            _stateMachine.Configure(States.AlignMeasureHeads)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.CenterWheels)
                .OnEntry(InitAlignMeasureHeads)
                .InternalTransition(_requestTrigger, (message, t) => EnterAlignMeasureHeads(message));

            _stateMachine.Configure(States.CenterWheels)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.MeasureZero)
                .OnEntry(InitCenterWheels)
                .InternalTransition(_requestTrigger, (message, t) => EnterCenterWheels(message));

            _stateMachine.Configure(States.MeasureZero)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.Left20)
                .OnEntry(InitMeasureZero)
                .InternalTransition(_requestTrigger, (message, t) => EnterMeasureZero(message));

            // Both a steady reading (NextState) and the OK tile move on. ExitLeft20 stops the
            // repeated request whichever way this state is left, including Idle.
            _stateMachine.Configure(States.Left20)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.MeasureLeft20)
                .Permit(Trigger.OkPressed, States.MeasureLeft20)
                .OnExit(ExitLeft20)
                .OnEntry(InitLeft20)
                .InternalTransition(_requestTrigger, (message, t) => EnterLeft20(message));

            // The two guards are complementary and are read when NextState fires. NextState leads
            // to MaxLeft only if MeasureMaxTurn is configured, and otherwise goes straight to
            // Right20.
            _stateMachine.Configure(States.MeasureLeft20)
                .Permit(Trigger.Idle, States.Idle)
                .PermitIf(Trigger.NextState, States.MaxLeft, () => Global.HomeBaseConfiguration.MeasureMaxTurn)
                .PermitIf(Trigger.NextState, States.Right20, () => !Global.HomeBaseConfiguration.MeasureMaxTurn)
                .OnEntry(InitMeasureLeft20)
                .InternalTransition(_requestTrigger, (message, t) => EnterMeasureLeft20(message));

            // OK ends the full-lock wait early, and ExitMaxLeft stops the repeated camber request
            // either way.
            _stateMachine.Configure(States.MaxLeft)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.OkPressed, States.Right20)
                .Permit(Trigger.NextState, States.Right20)
                .OnExit(ExitMaxLeft)
                .OnEntry(InitMaxLeft)
                .InternalTransition(_requestTrigger, (message, t) => EnterMaxLeft(message));

            _stateMachine.Configure(States.Right20)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.MeasureRight20)
                .Permit(Trigger.OkPressed, States.MeasureRight20)
                .OnExit(ExitRight20)
                .OnEntry(InitRight20)
                .InternalTransition(_requestTrigger, (message, t) => EnterRight20(message));

            // Same branching as MeasureLeft20: MaxRight when MeasureMaxTurn is configured,
            // otherwise ReCenterWheels.
            _stateMachine.Configure(States.MeasureRight20)
                .Permit(Trigger.Idle, States.Idle)
                .PermitIf(Trigger.NextState, States.MaxRight, () => Global.HomeBaseConfiguration.MeasureMaxTurn)
                .PermitIf(Trigger.NextState, States.ReCenterWheels, () => !Global.HomeBaseConfiguration.MeasureMaxTurn)
                .OnEntry(InitMeasureRight20)
                .InternalTransition(_requestTrigger, (message, t) => EnterMeasureRight20(message));

            _stateMachine.Configure(States.MaxRight)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.OkPressed, States.ReCenterWheels)
                .Permit(Trigger.NextState, States.ReCenterWheels)
                .OnExit(ExitMaxRight)
                .OnEntry(InitMaxRight)
                .InternalTransition(_requestTrigger, (message, t) => EnterMaxRight(message));

            _stateMachine.Configure(States.ReCenterWheels)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.Done)
                .OnEntry(InitReCenterWheels)
                .InternalTransition(_requestTrigger, (message, t) => EnterReCenterWheels(message));

            // Done accepts only Idle, so the measurement cannot be restarted without going back
            // through Idle and Init.
            _stateMachine.Configure(States.Done)
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(InitDone);

        }




        void OnEachStateTransition(StateMachine<States, Trigger>.Transition transition)
        {
            if (_stateMachine.State.Equals(transition.Destination))
            {
                ;
            }
            else
            {
                ;
            }
        }
        #endregion

        #region State machine, enter Methods

        /// <summary>
        /// Clearing the scene leaves the view blank once the machine has been reset.
        /// </summary>
        void EnterIdle()
        {
            Scene = ResourcePlayers.TurnAnglesContainer.SceneEnum.None;
        }

        /// <summary>
        /// Runs after Activate has created _ec, so the simulator is built around the current
        /// EventControl.
        /// </summary>
        void EnterSetup()
        {
            _demoSimulator = new ExtendedDemoSimulator(_ec);
            _leavingMenu = false;
        }

        /// <summary>
        /// One-shot distance request. EnterAlignMeasureHeads calls it again to keep polling until
        /// the heads are aligned.
        /// </summary>
        void InitAlignMeasureHeads()
        {
            _ec.Request(new RequestModelDistanceBoth());
        }
        /// <summary>
        /// Stores both front distances and advances if the check passes. Otherwise it asks again,
        /// forming a polling loop that stops only on success or once the operator has cancelled a
        /// dialog.
        /// </summary>
        void EnterAlignMeasureHeads(RequestModelBase message)
        {
            if (message is RequestModelDistanceBoth r)
            {
                _leftFrontDistance = r.LeftFrontDistance;
                _rightFrontDistance = r.RightFrontDistance;
                if (CheckDistanceIfBothMeasHeadsAreAligned())
                {
                    _stateMachine.Fire(Trigger.NextState);
                }
                else if (!_leavingMenu)
                    InitAlignMeasureHeads();
            }
        }

        /// <summary>
        /// In simulator mode the toe is held at 0 with camber 0, so the wheels read as centred. The
        /// left toe is then requested repeatedly until EnterCenterWheels stops it.
        /// </summary>
        void InitCenterWheels()
        {
            _demoSimulator.ConfigToe(0, false);
            _demoSimulator.NextValue();

            Scene = ResourcePlayers.TurnAnglesContainer.SceneEnum.Straight;
            _counterApprovedValue = 0;
            _ec.RepeatRequest(new RequestModelToe(EcSide.Left) { TargetValidation = false });
        }
        /// <summary>
        /// The raw toe is shown first, so a NaN reading appears as NaN, and is then replaced by the
        /// compensated value. A value within ±3 counts up and any other value resets the count. A
        /// NaN reading leaves the count unchanged, so it neither breaks nor extends a run.
        /// </summary>
        void EnterCenterWheels(RequestModelBase message)
        {
            if (message is RequestModelToe r)
            {
                Value = r.Toe;
                if (!double.IsNaN(r.Toe))
                {
                    Value = ItrackMath.GetCompensatedToe(r.Toe, _leftWheel.ToeRunout, _CentreLine, false);

                    if (System.Math.Abs(Value) < 3)
                    {
                        _counterApprovedValue++;
                        ValueApproved = true;
                    }
                    else
                    {
                        _counterApprovedValue = 0;
                        ValueApproved = false;
                    }
                    // The fourth consecutive good reading (count 4 > 3) advances. CenterWheels has
                    // no exit action, so the repeat is stopped here before firing.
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

        void InitMeasureZero()
        {
            _ec.Request(new RequestModelToeCamberBoth());
        }
        /// <summary>
        /// Each side's toe is compensated with its own wheel's run-out, and the last argument is
        /// true only for the right wheel. Camber is stored as measured.
        /// </summary>
        void EnterMeasureZero(RequestModelBase message)
        {
            if (message is RequestModelToeCamberBoth r)
            {
                _leftToeZero = ItrackMath.GetCompensatedToe(r.LeftToe, _leftWheel.ToeRunout, _CentreLine, false);
                _rightToeZero = ItrackMath.GetCompensatedToe(r.RightToe, _rightWheel.ToeRunout, _CentreLine, true);
                _leftCamberZero = r.LeftCamber;
                _rightCamberZero = r.RightCamber;
                _stateMachine.Fire(Trigger.NextState);
            }
        }

        void InitLeft20()
        {
            // In simulator mode the left toe runs from 0 toward -348 with camber fixed at 35.
            // Steps of 33 reach -330, where the gap of 18 is below 0.8 × 33, so the step drops to
            // 3.3; the value overshoots to -349.8 and the next call clamps it to -348.
            _demoSimulator.ConfigToe(-348, false, 0, 35);
            _demoSimulator.NextValue();
            Scene = ResourcePlayers.TurnAnglesContainer.SceneEnum.Left20;
            _counterApprovedValue = 0;
            _ec.RepeatRequest(new RequestModelOneScaleToe(EcSide.Left) { TargetValidation = false });
        }
        void EnterLeft20(RequestModelBase message)
        {
            if (message is RequestModelOneScaleToe r)
            {
                if (!double.IsNaN(r.Toe))
                {
                    double toe_mm = ItrackMath.GetCompensatedToe(r.Toe, _leftWheel.ToeRunout, _CentreLine, false);
                    // The compensated toe divided by 1000 is converted as radians. For example,
                    // -349 gives -0.349 rad, about -20.0 degrees, while -340 gives about -19.48
                    // degrees.
                    double degreesValue = Angle.RadiansToDegrees(toe_mm / 1000.0);
                    Value = degreesValue;
                    // The window is exclusive at both ends: only readings strictly between -20.5
                    // and -19.5 degrees count, and any reading outside it restarts the run.
                    if (degreesValue < -19.5 && degreesValue > -20.5)
                    {
                        ValueApproved = true;
                        _counterApprovedValue++;
                    }
                    else
                    {
                        ValueApproved = false;
                        _counterApprovedValue = 0;
                    }
                    // After four consecutive readings in the window the step advances. ExitLeft20
                    // stops the repeated request, so no abort is needed here.
                    if (_counterApprovedValue > 3)
                    {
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
        void ExitLeft20()
        {
            _ec.AbortRepeat();
        }

        void InitMeasureLeft20()
        {
            _ec.Request(new RequestModelOneScaleToeCamberBoth());
        }
        /// <summary>
        /// Single capture of both wheels' toe and camber at 20 degrees left, compensated in the
        /// same way as the straight-ahead capture.
        /// </summary>
        void EnterMeasureLeft20(RequestModelBase message)
        {
            if (message is RequestModelOneScaleToeCamberBoth r)
            {
                _leftToe20Left = ItrackMath.GetCompensatedToe(r.LeftToe, _leftWheel.ToeRunout, _CentreLine, false);
                _rightToe20Left = ItrackMath.GetCompensatedToe(r.RightToe, _rightWheel.ToeRunout, _CentreLine, true);
                _leftCamber20Left = r.LeftCamber;
                _rightCamber20Left = r.RightCamber;
                _stateMachine.Fire(Trigger.NextState);
            }
        }

        void InitMaxLeft()
        {
            // In simulator mode the camber climbs from 34 toward 84 in steps of 4. It reaches 82
            // and then 86, and the following call clamps it to 84.
            _demoSimulator.ConfigCamber(84, true, 34);
            _demoSimulator.NextValue();
            _counterApprovedValue = 0;
            Scene = ResourcePlayers.TurnAnglesContainer.SceneEnum.MaxLeft;
            Indicator = ResourcePlayers.TurnAnglesContainer.IndicatorEnum.Left_Off;

            _ec.RepeatRequest(new RequestModelCamber(EcSide.Left));
        }
        /// <summary>
        /// Waits until the full-lock camber clearly exceeds the 20-degree camber and then holds
        /// steady. The indicator lights after four stable readings, and the step advances after
        /// six.
        /// </summary>
        void EnterMaxLeft(RequestModelBase message)
        {
            if (message is RequestModelCamber r)
            {
                _leftCamberMaxTurn = r.Camber;
                // A NaN reading only turns the lamp off: the count is untouched and the simulator
                // does not advance.
                if (double.IsNaN(_leftCamberMaxTurn))
                    Indicator = ResourcePlayers.TurnAnglesContainer.IndicatorEnum.Left_Off;
                else
                {
                    // With a 20-degree-left camber of 2, any reading up to 12 in absolute value is
                    // ignored. Neither the count nor the indicator changes while the reading stays
                    // at or below this limit.
                    if (System.Math.Abs(_leftCamberMaxTurn) <= System.Math.Abs(_leftCamber20Left) + _camberLimit)
                    {
                        _demoSimulator.NextValue();
                        return; // its not big enough yet, lets wait a little...
                    }
                    // Stability is measured against the reference _oldCamber, not against the
                    // previous reading. With a reference of 12.0, readings from 11.4 to 12.6 count
                    // up, while 12.7 becomes the new reference and resets the count. Absolute
                    // values are compared, so a change of sign alone does not reset.
                    if (System.Math.Abs(_oldCamber) < System.Math.Abs(_leftCamberMaxTurn) - 0.6 || System.Math.Abs(_oldCamber) > System.Math.Abs(_leftCamberMaxTurn) + 0.6)
                    {
                        _oldCamber = _leftCamberMaxTurn;
                        _counterApprovedValue = 0;
                    }
                    else
                    {
                        _counterApprovedValue++;
                    }

                    if (_counterApprovedValue > 3)
                    {
                        Indicator = ResourcePlayers.TurnAnglesContainer.IndicatorEnum.Left_On;
                    }
                    else
                    {
                        Indicator = ResourcePlayers.TurnAnglesContainer.IndicatorEnum.Left_Off;
                    }

                    // Counting from the reference reading, the count reaches 4 (lamp on) on the
                    // fourth stable reading and 6 (advance) on the sixth.
                    if (_counterApprovedValue > 5)
                    {
                        _stateMachine.Fire(Trigger.NextState);
                        return;
                    }
                    _demoSimulator.NextValue();
                }
            }
        }
        void ExitMaxLeft()
        {
            _ec.AbortRepeat();
        }

        void InitRight20()
        {
            // Mirrors InitLeft20 for the right wheel, with the simulated camber fixed at -35
            // instead of 35.
            _demoSimulator.ConfigToe(-348, false, 0, -35);
            _demoSimulator.NextValue();

            Scene = ResourcePlayers.TurnAnglesContainer.SceneEnum.Right20;
            _counterApprovedValue = 0;
            _ec.RepeatRequest(new RequestModelOneScaleToe(EcSide.Right) { TargetValidation = false });

        }
        /// <summary>
        /// Same window and run length as EnterLeft20, applied to the right wheel with its own
        /// run-out and the right-side compensation flag.
        /// </summary>
        void EnterRight20(RequestModelBase message)
        {
            if (message is RequestModelOneScaleToe r)
            {
                if (!double.IsNaN(r.Toe))
                {
                    double toe_mm = ItrackMath.GetCompensatedToe(r.Toe, _rightWheel.ToeRunout, _CentreLine, true);
                    double degreesValue = Angle.RadiansToDegrees(toe_mm / 1000.0);
                    Value = degreesValue;
                    if (degreesValue < -19.5 && degreesValue > -20.5)
                    {
                        ValueApproved = true;
                        _counterApprovedValue++;
                    }
                    else
                    {
                        ValueApproved = false;
                        _counterApprovedValue = 0;
                    }

                    if (_counterApprovedValue > 3)
                    {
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
        void ExitRight20()
        {
            _ec.AbortRepeat();
        }

        void InitMeasureRight20()
        {
            _ec.Request(new RequestModelOneScaleToeCamberBoth());
        }
        /// <summary>
        /// Single capture of both wheels at 20 degrees right. It feeds CalculateAndSave together
        /// with the 20-degrees-left capture.
        /// </summary>
        void EnterMeasureRight20(RequestModelBase message)
        {
            if (message is RequestModelOneScaleToeCamberBoth r)
            {
                _leftToe20Right = ItrackMath.GetCompensatedToe(r.LeftToe, _leftWheel.ToeRunout, _CentreLine, false);
                _rightToe20Right = ItrackMath.GetCompensatedToe(r.RightToe, _rightWheel.ToeRunout, _CentreLine, true);
                _leftCamber20Right = r.LeftCamber;
                _rightCamber20Right = r.RightCamber;
                _stateMachine.Fire(Trigger.NextState);
            }
        }

        void InitMaxRight()
        {
            // In simulator mode the camber falls from -35 toward -84 in steps of 4.
            _demoSimulator.ConfigCamber(-84, false, -35);
            _demoSimulator.NextValue();
            _counterApprovedValue = 0;

            Scene = ResourcePlayers.TurnAnglesContainer.SceneEnum.MaxRight;
            Indicator = ResourcePlayers.TurnAnglesContainer.IndicatorEnum.Right_Off;

            _ec.RepeatRequest(new RequestModelCamber(EcSide.Right));
        }
        /// <summary>
        /// Mirrors EnterMaxLeft for the right wheel, using the 20-degrees-right camber as the base.
        /// Because _oldCamber carries over from MaxLeft, a first right reading within 0.6 of that
        /// reference counts up instead of resetting.
        /// </summary>
        void EnterMaxRight(RequestModelBase message)
        {
            if (message is RequestModelCamber r)
            {
                _rightCamberMaxTurn = r.Camber;
                if (double.IsNaN(_rightCamberMaxTurn))
                   Indicator = ResourcePlayers.TurnAnglesContainer.IndicatorEnum.Right_Off;
                else
                {
                    if (System.Math.Abs(_rightCamberMaxTurn) <= System.Math.Abs(_rightCamber20Right) + _camberLimit)
                    {
                        _demoSimulator.NextValue();
                        return; // its not big enough yet, lets wait a little...
                    }
                    if (System.Math.Abs(_oldCamber) < System.Math.Abs(_rightCamberMaxTurn) - 0.6 || System.Math.Abs(_oldCamber) > System.Math.Abs(_rightCamberMaxTurn) + 0.6)
                    {
                        _oldCamber = _rightCamberMaxTurn;
                        _counterApprovedValue = 0;
                    }
                    else
                    {
                        _counterApprovedValue++;
                    }
                    if (_counterApprovedValue > 3)
                    {
                        Indicator = ResourcePlayers.TurnAnglesContainer.IndicatorEnum.Right_On;
                    }
                    else
                    {
                        Indicator = ResourcePlayers.TurnAnglesContainer.IndicatorEnum.Right_Off;
                    }
                    if (_counterApprovedValue > 5)
                    {
                        _stateMachine.Fire(Trigger.NextState);
                        return; 
                    }
                    _demoSimulator.NextValue();
                }
            }
        }
        void ExitMaxRight()
        {
            _ec.AbortRepeat();
        }

        void InitReCenterWheels()
        {
            // Both ConfigToe arguments leave the simulated toe at 0, so in simulator mode the
            // wheels read as centred again.
            _demoSimulator.ConfigToe(0, true);
            _demoSimulator.NextValue();

            _counterApprovedValue = 0;
            Scene = ResourcePlayers.TurnAnglesContainer.SceneEnum.Straight;
            _ec.RepeatRequest(new RequestModelToe(EcSide.Left) { TargetValidation = false });
        }
        /// <summary>
        /// Same acceptance as EnterCenterWheels: within ±3, four consecutive readings, and NaN
        /// readings leave the count unchanged.
        /// </summary>
        void EnterReCenterWheels(RequestModelBase message)
        {
            if (message is RequestModelToe r)
            {
                Value = r.Toe;
                if (!double.IsNaN(r.Toe))
                {
                    Value = ItrackMath.GetCompensatedToe(r.Toe, _leftWheel.ToeRunout, _CentreLine, false);

                    if (System.Math.Abs(Value) < 3)
                    {
                        _counterApprovedValue++;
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
        /// Powers off both heads, computes and stores the results, and returns to the main menu.
        /// LeaveMenu runs even if saving failed.
        /// </summary>
        void InitDone()
        {
            _ec.Request(new RequestModelPowerOff(EcSide.Both));
            if (_demoSimulator.Active)
            {
                // In simulator mode each 20-degree toe of one side is overwritten with the negated
                // value from the other side, which makes the left and right results symmetric.
                _leftToe20Right = -_leftToe20Left;
                _rightToe20Left = -_rightToe20Right;
            }
            try
            {
                CalculateAndSave();
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Something Went wrong in CalculateAndSave: " + ex.Message);
                // The message box is shown through the Dispatcher, so it appears on the UI thread
                // whichever thread reached InitDone.
                this.Dispatcher.Invoke(() => System.Windows.MessageBox.Show(ex.Message));
            }
            LeaveMenu();
        }

        #endregion

        #region Activate, Ec_OnRequest, Ec_OnButton, CalculateAndSave

        /// <summary> Gets called each time the menu is displayed. Used to get orderdetails and default state before start... </summary>
        public void Activate()
        {
            _orderDetail = DbHandler.Instance.CurrentOrderDetail;
            Global.HelpSystemService.SetBookmark(ItrackIIBookMark.MeasureTurnangles);
            // A single-sided steerbox starts on the Left20 picture; otherwise the straight-ahead
            // picture is shown.
            Scene = _orderDetail.SinglesidedSteerbox ? ResourcePlayers.TurnAnglesContainer.SceneEnum.Left20 : ResourcePlayers.TurnAnglesContainer.SceneEnum.Straight;
            Indicator = ResourcePlayers.TurnAnglesContainer.IndicatorEnum.Hide;

            Axle axle = DbHandler.Instance.GetCurrentAxle(false);
            // A TOOT value already stored on the before-adjustment axle means an earlier run
            // finished. This run is then recorded as after adjustment, and CalculateAndSave writes
            // to those records.
            if (axle.Toot20Left > DbHandler.NoValue)
            {
                MeasureMode = Global.MeasurementMode.After_Adjustement;

                HomeBase.cs.Frame frame = DbHandler.Instance.GetCurrentFrame(true);
                _CentreLine = DbHandler.Instance.GetCenterLine(frame.FrameNumber);
                _leftWheel = DbHandler.Instance.GetCurrentWheel(false, true);
                _rightWheel = DbHandler.Instance.GetCurrentWheel(true, true);
                // If the after-adjustment wheel has no run-out yet, the centre line and both
                // wheels come from the before-adjustment frame instead, but results are still
                // saved as after adjustment.
                if (_leftWheel.ToeRunout == DbHandler.NoValue)        // if run-out check hasnt been done
                {
                    frame = DbHandler.Instance.GetCurrentFrame(false);
                    _CentreLine = DbHandler.Instance.GetCenterLine(frame.FrameNumber);
                    _leftWheel = DbHandler.Instance.GetCurrentWheel(false, false);
                    _rightWheel = DbHandler.Instance.GetCurrentWheel(true, false);
                }
            }
            else
            {
                MeasureMode = Global.MeasurementMode.Before_Adjustement;
                HomeBase.cs.Frame frame = DbHandler.Instance.GetCurrentFrame(false);
                _CentreLine = DbHandler.Instance.GetCenterLine(frame.FrameNumber);
                _leftWheel = DbHandler.Instance.GetCurrentWheel(false, false);
                _rightWheel = DbHandler.Instance.GetCurrentWheel(true, false);

            }

            // Handlers are attached before the power-on request so that its reply reaches
            // Ec_OnRequest. In Idle or Setup replies are not handled and are only logged.
            _ec = new EventControl();
            _ec.UseSmallScales = _orderDetail.UseScalesOnVehicle;
            _ec.ScalesIsReversed = _orderDetail.ScalesIsReverse;
            _ec.OnButton += Ec_OnButton;
            _ec.OnRequest += Ec_OnRequest;
            _ec.Request(new RequestModelPowerOn(EcSide.Both));
            // Moves from Idle to Setup, where EnterSetup creates the simulator. Head alignment
            // starts only after OK or a button message.
            _stateMachine.Fire(Trigger.Init);
        }
        /// <summary>
        /// Every reply becomes a Message trigger for the current state. Any exception from the
        /// handlers is caught and written to the console, leaving the machine in the state it had
        /// reached.
        /// </summary>
        void Ec_OnRequest(object sender, RequestModelBase e)
        {
            try
            {
                _stateMachine.Fire(_requestTrigger, e);
            }
            catch (System.Exception)
            {
                Console.WriteLine("Something Went wrong in Ec_OnRequest");
            }
        }
        /// <summary>
        /// Button messages become ButtonMessage triggers; only Setup accepts them, and other states
        /// log them as unhandled.
        /// </summary>
        void Ec_OnButton(object sender, ButtonMessageModel e)
        {
            try
            {
                _stateMachine.Fire(_buttonTrigger, e);
            }
            catch (System.Exception)
            {
                Console.WriteLine("Something Went wrong in Ec_OnButton");
            }
        }
        /// <summary>
        /// Reads the axle and wheels afresh for the chosen mode rather than reusing _leftWheel and
        /// _rightWheel, writes the captured values into them, derives the axle and wheel results,
        /// and saves the wheels before the axle.
        /// </summary>
        void CalculateAndSave()
        {
            bool afterAdj = this.MeasureMode == Global.MeasurementMode.After_Adjustement;
            Axle axle = DbHandler.Instance.GetCurrentAxle(afterAdj);
            Wheel leftWheel = DbHandler.Instance.GetCurrentWheel(false, afterAdj);
            Wheel rightWheel = DbHandler.Instance.GetCurrentWheel(true, afterAdj);

            // load all the newly measured values
            leftWheel.Toe0Turn = _leftToeZero;
            leftWheel.Toe20LeftTurn = _leftToe20Left;
            leftWheel.Toe20RightTurn = _leftToe20Right;
            leftWheel.Camber0Turn = _leftCamberZero;
            leftWheel.Camber20LeftTurn = _leftCamber20Left;
            leftWheel.Camber20RightTurn = _leftCamber20Right;
            rightWheel.Toe0Turn = _rightToeZero;
            rightWheel.Toe20LeftTurn = _rightToe20Left;
            rightWheel.Toe20RightTurn = _rightToe20Right;
            rightWheel.Camber0Turn = _rightCamberZero;
            rightWheel.Camber20LeftTurn = _rightCamber20Left;
            rightWheel.Camber20RightTurn = _rightCamber20Right;

            // Both TOOT values use the summed straight-ahead toe of the two wheels as their base.
            axle.Toot20Left = Calculations.CalcTOOTLeft(leftWheel.Toe20LeftTurn, rightWheel.Toe20LeftTurn, leftWheel.Toe0Turn + rightWheel.Toe0Turn);
            axle.Toot20Right = Calculations.CalcTOOTRight(leftWheel.Toe20RightTurn, rightWheel.Toe20RightTurn, leftWheel.Toe0Turn + rightWheel.Toe0Turn);
            // Caster and KPI are computed from the captured fields. The order of the arguments
            // differs between the left and right calls and follows each Calculations method.
            leftWheel.Caster = Calculations.CalcCasterLeft(_leftCamberZero, _leftCamber20Left, _leftToeZero, _leftToe20Right, _leftCamber20Right, _leftToe20Left);
            rightWheel.Caster = Calculations.CalcCasterRight(_rightCamberZero, _rightCamber20Left, _rightToeZero, _rightCamber20Right, _rightToe20Left, _rightToe20Right);
            leftWheel.KPI = Calculations.CalcKPILeft(_leftCamberZero, _leftCamber20Left, _leftToeZero, _leftCamber20Right, _leftToe20Left, _leftToe20Right);
            rightWheel.KPI = Calculations.CalcKPIRight(_rightCamberZero, _rightCamber20Left, _rightToeZero, _rightToe20Right, _rightToe20Left, _rightCamber20Right);

            // Full-lock toe is derived from KPI, caster and the full-lock and straight-ahead
            // cambers, so it must be computed after KPI and caster. Without MaxTurn, all four
            // fields are stored as NoValue.
            if (Global.HomeBaseConfiguration.MeasureMaxTurn)
            {
                leftWheel.CamberMaxTurn = _leftCamberMaxTurn;
                leftWheel.ToeMaxTurn = Calculations.CalcMaxTurnLeftA(leftWheel.KPI, leftWheel.Caster, leftWheel.CamberMaxTurn, leftWheel.Camber0Turn);
                rightWheel.CamberMaxTurn = _rightCamberMaxTurn;
                rightWheel.ToeMaxTurn = Calculations.CalcMaxTurnRightA(rightWheel.KPI, rightWheel.Caster, rightWheel.CamberMaxTurn, rightWheel.Camber0Turn);
            }
            else
            {
                leftWheel.CamberMaxTurn = DbHandler.NoValue;
                leftWheel.ToeMaxTurn = DbHandler.NoValue;
                rightWheel.CamberMaxTurn = DbHandler.NoValue;
                rightWheel.ToeMaxTurn = DbHandler.NoValue;
            }
            DbHandler.Instance.SaveWheels(axle.AxleId, leftWheel, rightWheel);

            DbHandler.Instance.SaveAxle(axle.AxleId, axle);

        }

        #endregion

        private void HomeTile_Click(object sender, EventArgs e)
        {
            MenuBase.ActivateMenu(MenuBase.MenuEnum.Main);
        }

        /// <summary>
        /// Uses the Dispatcher because it is called from state-machine actions and from dialog
        /// handling, not only from UI events.
        /// </summary>
        void LeaveMenu()
        {
            this.Dispatcher.Invoke(() =>
            {
                MenuBase.ActivateMenu(MenuBase.MenuEnum.Main);
            });
        }

        /// <summary>
        /// Only Setup, Left20, MaxLeft, Right20 and MaxRight accept OK. In Left20 and Right20 it
        /// skips the wait for a steady reading and captures immediately.
        /// </summary>
        private void OKTile_Click(object sender, EventArgs e)
        {
            _stateMachine.Fire(Trigger.OkPressed);
        }

        /// <summary>
        /// Returns true only when both distances are present, the heads agree within tolerance, and
        /// the operator did not cancel a dialog. When the operator cancels, it also leaves the
        /// menu.
        /// </summary>
        bool CheckDistanceIfBothMeasHeadsAreAligned()
        {
            bool status = true;

            if (double.IsNaN(_leftFrontDistance) || double.IsNaN(_rightFrontDistance))
            {
                status = false;
            }

            // A NaN distance makes this comparison false, so a missing reading fails silently
            // without opening the dialog. For example, readings of 1000.0 and 1000.8 differ by 0.8
            // and open it. The dialog is shown modally through the Dispatcher, and its result
            // decides whether to leave.
            if (System.Math.Abs(_leftFrontDistance - _rightFrontDistance) > _distanceTolerance && !_demoSimulator.Active)
            {
                status = false;
                this.Dispatcher.Invoke(() =>
                {
                    HeadsNotAligned headsNotAlignedDialog = new HeadsNotAligned();
                    if (!headsNotAlignedDialog.IsActive)
                    {
                        headsNotAlignedDialog.NotOnSameAxle();
                        if (headsNotAlignedDialog.ShowDialog() == false)
                        {
                            _leavingMenu = true;
                            LeaveMenu();
                        }
                        headsNotAlignedDialog.Close();
                    }
                });
            }

            // Checked only if the heads agree with each other, and raised only when both heads
            // differ from their stored wheel FrontDistance by more than the tolerance. Confirming
            // the dialog accepts the position, and cancelling leaves the menu.
            if (status && System.Math.Abs(_rightFrontDistance - _rightWheel.FrontDistance) > _distanceTolerance && System.Math.Abs(_leftFrontDistance - _leftWheel.FrontDistance) > _distanceTolerance && !_demoSimulator.Active)
            {
                this.Dispatcher.Invoke(() =>
                {
                    HeadsNotSelectedAxle headsNotSelectedAxle = new HeadsNotSelectedAxle(HeadsNotSelectedAxle.Buttons.Both);
                    if (!headsNotSelectedAxle.IsActive)
                    {
                        if (headsNotSelectedAxle.ShowDialog() == false)
                        {
                            headsNotSelectedAxle.Close();
                            _leavingMenu = true;
                            LeaveMenu();
                        }
                        else
                        {
                            headsNotSelectedAxle.Close();
                            status = true;
                        }
                    }
                });
            }
            // Even after a confirmed dialog, a cancel set earlier in the same call makes the
            // result false.
            return status && !_leavingMenu;
        }

        /// <summary>
        /// When the control is hidden, the machine goes to Idle first, so any exit action stops its
        /// repeated request while _ec still exists. Only then is the EventControl detached and
        /// disposed.
        /// </summary>
        private void MeasureMenu_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(bool)e.NewValue)
            {
                _stateMachine.Fire(Trigger.Idle);
                // Close down all communication with the ec
                _ec.OnRequest -= Ec_OnRequest;
                _ec.OnButton -= Ec_OnButton;
                _ec.Dispose();
            }

        }

        #region DemoSimulator

        /// <summary>
        /// Produces fake toe and camber readings in simulator mode. Each Config call sets a start
        /// value, a goal and a step, and each NextValue call moves the value one step toward the
        /// goal and passes both values to the EventControl. When the simulator is inactive every
        /// method returns at once, so _ec stays unset and unused.
        /// </summary>
        class ExtendedDemoSimulator
        {
            EventControl _ec;
            bool _slowdownActive = false;
            bool _increasing = false;
            double _stepSize = 0;
            double _toeValue = 0;
            double _camberValue = 0;
            double _toeGoal = double.NaN;
            double _camberGoal = double.NaN;
            bool _simulatorActive;
            public bool Active { get { return _simulatorActive; } private set { _simulatorActive = value; } }

            public ExtendedDemoSimulator(EventControl ec)
            {
                // The simulator flag of the first communication head decides activity for the
                // whole measurement run.
                Active = Global.CommunicationHead[0].Simulator;
                if (Active)
                {
                    _ec = ec;
                }
            }

            /// <summary>
            /// Configures a toe ramp and fixes camber at camberValue. Setting _camberGoal to NaN
            /// freezes camber during the ramp.
            /// </summary>
            public void ConfigToe(double goalValue, bool increasing, double startValue = 0, double camberValue = 0, double stepSize = 33)
            {
                if (!Active) // only use when in simulation mode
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
            /// Configures a camber ramp and freezes toe at its last value by clearing _toeGoal. The
            /// default step is 4.
            /// </summary>
            public void ConfigCamber(double goalValue, bool increasing, double startValue = 0, double stepSize = 4)
            {
                if (!Active) // only use when in simulation mode
                    return;

                _camberValue = startValue;
                _camberGoal = goalValue;
                _increasing = increasing;
                _stepSize = stepSize;

                _slowdownActive = false;
                _toeGoal = double.NaN;
            }

            /// <summary>
            /// Moves only the quantity whose goal is set. Once the value reaches or passes the goal
            /// it is clamped to the goal, so later calls leave it fixed there.
            /// </summary>
            public void NextValue()
            {
                if (!Active) // only use when in simulation mode
                    return;

                if (!double.IsNaN(_toeGoal))
                {
                    if (_increasing)
                    {
                        if (_toeValue < _toeGoal)
                        {
                            _toeValue += _stepSize;
                        }
                        else
                        {
                            _toeValue = _toeGoal;
                        }
                    }
                    else
                    {
                        if (_toeValue > _toeGoal)
                        {
                            _toeValue -= _stepSize;
                        }
                        else
                        {
                            _toeValue = _toeGoal;
                        }
                    }
                    // The slowdown happens at most once per configuration. Within 0.8 of a step
                    // from the goal, the step is divided by ten so that the reading can settle
                    // inside the narrow acceptance windows.
                    if (System.Math.Abs(_toeGoal - _toeValue) < _stepSize * 0.8 && _slowdownActive == false)
                    {
                        _slowdownActive = true;
                        _stepSize = _stepSize / _camberLimit;
                    }
                }
                if (!double.IsNaN(_camberGoal))
                {
                    if (_increasing)
                    {
                        if (_camberValue < _camberGoal)
                        {
                            _camberValue += _stepSize;
                        }
                        else
                        {
                            _camberValue = _camberGoal;
                        }
                    }
                    else
                    {
                        if (_camberValue > _camberGoal)
                        {
                            _camberValue -= _stepSize;
                        }
                        else
                        {
                            _camberValue = _camberGoal;
                        }
                    }
                    // Camber uses a narrower 0.4-step threshold. In the 34-to-84 ramp no step
                    // lands within 1.6 of 84, so the slowdown only triggers after the clamp.
                    if (System.Math.Abs(_camberGoal - _camberValue) < _stepSize * 0.4 && _slowdownActive == false)
                    {
                        _slowdownActive = true;
                        _stepSize = _stepSize / _camberLimit;
                    }
                }
                // Sends the current toe and camber to the EventControl as the simulated
                // measurement.
                _ec.SimSet(_toeValue, _camberValue);
            }
        }
        #endregion

        /// <summary>
        /// Message and ButtonMessage carry a payload through the parameterised triggers. NextState
        /// is fired by the Enter methods, and OkPressed by the OK tile.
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
        /// The order of these values does not follow the flow; the transitions in SetupStateMachine
        /// define the sequence.
        /// </summary>
        internal enum States
        {
            Idle, AlignMeasureHeads, Setup, CenterWheels, MeasureZero, Left20, MeasureLeft20, MaxLeft, Right20, MeasureRight20, MaxRight, ReCenterWheels, Done
        }
    }
}
