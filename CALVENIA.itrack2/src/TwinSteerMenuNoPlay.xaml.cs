/*
 * Computes a twin steer value, the difference between the out-of-square toe of a reference axle
 * and that of the current axle, inside a WPF user control driven by a Stateless state machine.
 * Activate reads the runout, saved front distance and total toe of a reference wheel from frame 1
 * and of a wheel on the current axle from DbHandler, builds a new EventControl and fires Init. The
 * machine then moves through Setup, AlignMeasureHeads, MeasureLive and Done as the OK tile or
 * button messages advance it. Replies from EventControl come back as Message triggers: a distance
 * reply checks head alignment, and each repeated toe reply recomputes the bound Values. Entering
 * Done saves the toes and twin steer and returns to the main menu, and hiding the control fires
 * Idle and disposes the EventControl.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.itrack2.Interfaces;
using CALVENIA.itrack2.MeasureControl;
using CALVENIA.itrack2.MeasureControl.RequestModels;
using CALVENIA.itrack2.Persistance;
using CALVENIA.itrack2.ResourcePlayers;
using CALVENIA.itrack2.Util;
using CALVENIA.Math;
using CALVENIA.WPFUtilities;
using Stateless;
using Stateless.Graph;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;

namespace CALVENIA.itrack2
{
    public partial class TwinSteerMenuNoPlay : UserControl, Interfaces.IView, INotifyPropertyChanged
    {
        /// <summary>
        /// True for right-hand drive. It picks the steering side: the reference wheel, the first
        /// distance checked and the reference toe reading all come from the right side when true
        /// and from the left side when false.
        /// </summary>
        private bool _rightSteer = false;

        /// <summary>
        /// Replaced with a new instance on every Activate and disposed when the control is hidden,
        /// so Activate must run before each showing.
        /// </summary>
        public EventControl Ec { get; set; }
        /// <summary>
        /// Created in Queued mode, so a Fire issued inside an entry or internal-transition action
        /// runs only after the current transition has finished.
        /// </summary>
        private StateMachine<States, Trigger> _stateMachine;
        /// <summary>
        /// Carries a RequestModelBase reply from EventControl as the Message trigger.
        /// </summary>
        private StateMachine<States, Trigger>.TriggerWithParameters<RequestModelBase> _requestTrigger;
        /// <summary>
        /// Carries a ButtonMessageModel from EventControl as the ButtonMessage trigger.
        /// </summary>
        private StateMachine<States, Trigger>.TriggerWithParameters<ButtonMessageModel> _buttonTrigger;

        #region properties
        private bool _UseSimulator = false;
        public bool UseSimulator
        {
            get { return _UseSimulator; }
            set { _UseSimulator = value; OnPropertyChanged(); }
        }

        public ScaleIndicatorType ScaleIndicator => Global.ScaleIndicator;

        // Reference
        private double _runoutReference;
        private double _runoutCurrent;
        private double _totalToeReference;
        private double _totalToeCurrent;
        private double _toeReference;
        private double _toeCurrent;
        private double _oosReference;
        private double _oosCurrent;
        /// <summary>
        /// Reference out-of-square minus current out-of-square, recomputed on every toe reply and
        /// stored by Save.
        /// </summary>
        private double _twinSteer;

        /// <summary>
        /// For each axle only one wheel's toe is measured live; the other is derived as total toe
        /// minus the measured one in UpdateValues.
        /// </summary>
        private double _leftReferenceToe;
        private double _rightReferenceToe;
        private double _leftCurrentToe;
        private double _rightCurrentToe;

        /// <summary>
        /// Front distances stored for the reference and current wheels; live distances must lie
        /// within 0.7 of them before measuring starts.
        /// </summary>
        private double _referenceSavedDistance;
        private double _currentSavedDistance;

        /// <summary>
        /// Supplies the twin steer parallelism limits used to flag the live result.
        /// </summary>
        private AxleCriteria _axleCriteriaCurrent;

        private Global.MeasurementMode _measureMode;
        public Global.MeasurementMode MeasureMode
        {
            get { return _measureMode; }
            set { _measureMode = value; OnPropertyChanged(); }
        }

        private TwinSteerContainer.SceneEnum _scene;
        public TwinSteerContainer.SceneEnum Scene
        {
            get { return _scene; }
            set { _scene = value; OnPropertyChanged(); }
        }
        public TwinSteerContainer.AxleType _SceneAxle;
        public TwinSteerContainer.AxleType SceneAxle
        {
            get { return _SceneAxle; }
            set { _SceneAxle = value; OnPropertyChanged(); }
        }

        private TwinSteerContainer.SideEnum _side;
        public TwinSteerContainer.SideEnum Side
        {
            get { return _side; }
            set { _side = value; OnPropertyChanged(); }
        }

        private TwinSteerContainer.ValuesModel _values;
        /// <summary>
        /// Replaced as a whole rather than mutated, so each assignment raises PropertyChanged and
        /// the bound view redraws.
        /// </summary>
        public TwinSteerContainer.ValuesModel Values
        {
            get { return _values; }
            set { _values = value; OnPropertyChanged(); }
        }

        private AngleUnit _unit;
        public AngleUnit Unit
        {
            get { return _unit; }
            set { _unit = value; OnPropertyChanged(); }
        }
        #endregion

        public TwinSteerMenuNoPlay()
        {
            InitializeComponent();

            _stateMachine = new StateMachine<States, Trigger>(States.Idle, FiringMode.Queued);
            // Unhandled triggers are logged instead of throwing, so an OK press in
            // AlignMeasureHeads or a stray reply in Setup or Done is ignored.
            _stateMachine.OnUnhandledTrigger((state, trigger) => PrintUnhandledTrigger(state, trigger));

            SetupStateMachine();
        }

        private void PrintUnhandledTrigger(States state, Trigger trigger)
        {
            Global.Logger.Debug("Unhandled trigger in TwinSteerMenuNoPlay, state = " + state + ", trigger = " + trigger);
        }

        private void SetupStateMachine()
        {
            // The Message and ButtonMessage triggers must be registered with their parameter types
            // before any Configure call uses them.
            _requestTrigger = _stateMachine.SetTriggerParameters<RequestModelBase>(Trigger.Message);
            _buttonTrigger = _stateMachine.SetTriggerParameters<ButtonMessageModel>(Trigger.ButtonMessage);

            _stateMachine.Configure(States.Idle)
                .PermitReentry(Trigger.Idle)
                .Permit(Trigger.Init, States.Setup)
                .OnEntry(EnterIdle);

            // A button message advances exactly like the OK tile.
            _stateMachine.Configure(States.Setup)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.OkPressed, States.AlignMeasureHeads)
                .PermitIf(_buttonTrigger, States.AlignMeasureHeads)
                .OnEntry(EnterSetup);

            // The distance reply is handled as an internal transition, so OnEntry does not run
            // again and no new distance request is sent per reply.
            _stateMachine.Configure(States.AlignMeasureHeads)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.MeasureLive)
                .Permit(Trigger.PreviousState, States.Setup)
                .OnEntry(InitAlignMeasureHeads)
                .InternalTransition<RequestModelBase>(_requestTrigger, (message, t) => EnterAlignMeasureHeads(message));

            // Each repeated toe reply passes through this internal transition without leaving the
            // state; OK or a button message ends the live phase.
            _stateMachine.Configure(States.MeasureLive)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.OkPressed, States.Done)
                .PermitIf(_buttonTrigger, States.Done)
                .OnEntry(InitMeasureLive)
                .InternalTransition<RequestModelBase>(_requestTrigger, (message, t) => EnterMeasureLive(message));

            // Done permits only Idle, so after saving nothing but hiding the control moves the
            // machine.
            _stateMachine.Configure(States.Done)
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(InitDone);
        }

        private void OnEachStateTransition(StateMachine<States, Trigger>.Transition transition)
        {
            if (_stateMachine.State.Equals(transition.Destination))
            {
                // no need to leave the state (is idle the only state where this can happen?)
            }
            else
            {
            }
        }


        private void EnterIdle()
        {

        }

        /// <summary>
        /// This is also reached through PreviousState when heads are misaligned, so a failed check
        /// wipes the displayed values as well.
        /// </summary>
        private void EnterSetup()
        {
            // this we need to do every time we enter this menu
            Scene = TwinSteerContainer.SceneEnum.TurnPlates;
            Values = TwinSteerContainer.ValuesModel.Clear;
        }

        private void InitAlignMeasureHeads()
        {
            // set initial value
            Ec.SimSet(2, 0);

            // A single request; its reply returns through Ec_OnRequest as the Message trigger.
            Ec.Request(new RequestModelDistanceBoth());
        }

        /// <summary>
        /// Any reply other than a distance pair is ignored here.
        /// </summary>
        private void EnterAlignMeasureHeads(RequestModelBase message)
        {
            if (message is RequestModelDistanceBoth DistBothMsg)
            {
                var LH = DistBothMsg.LeftFrontDistance;
                var RH = DistBothMsg.RightFrontDistance;

                if (CheckDistanceIfBothMeasHeadsAreAligned(LH, RH) == true)
                {
                    _stateMachine.Fire(Trigger.NextState);
                }
                else
                {
                    // Going back to Setup means the user must press OK again, which re-enters
                    // AlignMeasureHeads and sends a fresh distance request.
                    _stateMachine.Fire(Trigger.PreviousState);
                }
            }
        }

        private void InitMeasureLive()
        {
            Scene = TwinSteerContainer.SceneEnum.Bargraph;

            // The request repeats, so toe replies keep arriving and UpdateValues runs on each one
            // until OK or a button message moves the machine to Done.
            Ec.RepeatRequest(new RequestModelToeBoth { TargetValidation = false });
        }

        /// <summary>
        /// Non-toe replies are ignored, leaving the last values on screen.
        /// </summary>
        private void EnterMeasureLive(RequestModelBase message)
        {
            if (message is RequestModelToeBoth ToeBothMsg)
            {
                var LH = ToeBothMsg.LeftToe;
                var RH = ToeBothMsg.RightToe;

                UpdateValues(LH, RH);
            }
        }

        /// <summary>
        /// Save errors are shown to the user but do not stop the return to the main menu.
        /// </summary>
        private void InitDone()
        {
            try
            {
                Save();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Something Went wrong in Save: " + ex.Message);
                this.Dispatcher.Invoke(() => System.Windows.MessageBox.Show(ex.Message));
            }
            // go to main menu
            LeaveMenu();
        }

        /// <summary>
        /// Reads every stored value the live calculation needs before firing Init, because the
        /// state machine handlers use these fields without reloading them.
        /// </summary>
        public void Activate()
        {
            DataContext = this;

            // Treats the first communication head as deciding simulator mode; a null head counts
            // as no simulator.
            UseSimulator = Global.CommunicationHead[0]?.Simulator ?? false;
            Global.HelpSystemService.SetBookmark(ItrackIIBookMark.MeasureTwinSteerWithoutPlay);

            _rightSteer = DbHandler.Instance.IsRightHandDrive();

            Side = _rightSteer == true ? TwinSteerContainer.SideEnum.Right : TwinSteerContainer.SideEnum.Left;
            Scene = TwinSteerContainer.SceneEnum.TurnPlates;
            Unit = Global.HomeBaseConfiguration.UnitTOE;

            // The current wheel is the non-steering side of the current axle, taken from the
            // before record first.
            Wheel current;
            if (_rightSteer)
            {
                current = DbHandler.Instance.GetCurrentWheel(rightWheel: false, isAfter: false);
            }
            else
            {
                current = DbHandler.Instance.GetCurrentWheel(rightWheel: true, isAfter: false);
            }

            var LHCurrent = DbHandler.Instance.GetCurrentAxle(false);
            var RHCurrent = DbHandler.Instance.GetCurrentAxle(isAfter: true);

            // After-adjustment records are used only when the left after wheel has a stored
            // runout; that single check decides for both sides.
            if (DbHandler.Instance.GetCurrentWheel(rightWheel: false, isAfter: true).ToeRunout != DbHandler.NoValue)
            {
                if (_rightSteer)
                {
                    current = DbHandler.Instance.GetCurrentWheel(rightWheel: false, isAfter: true);
                }
                else
                {
                    current = DbHandler.Instance.GetCurrentWheel(rightWheel: true, isAfter: true);
                }
            }

            _runoutCurrent = current.ToeRunout;
            _currentSavedDistance = current.FrontDistance;

            // Prefers the after record's total toe and falls back to the before record when the
            // after axle is missing or holds NoValue.
            if (RHCurrent is null || RHCurrent.TotalToe == DbHandler.NoValue)
            {
                _totalToeCurrent = LHCurrent.TotalToe;
            }
            else
            {
                _totalToeCurrent = RHCurrent.TotalToe;
            }


            _axleCriteriaCurrent = DbHandler.Instance.GetCurrentAxleCriteria();

            // Frame 1 holds the reference axle; the first call returns the before records and the
            // second the after records.
            List<Axle> LHRef = DbHandler.Instance.GetAxlesAndWheels(leftWheels: out var WLH1, rightWheels: out var WRH1, isAfter: false, frameNumber: 1);
            List<Axle> RHRef = DbHandler.Instance.GetAxlesAndWheels(leftWheels: out var WLH2, rightWheels: out var WRH2, isAfter: true, frameNumber: 1);

            Wheel reference;
            // The reference wheel is the steering-side wheel, taken from the after record when its
            // left wheel has a runout, otherwise from the before record.
            if (WLH2 != null && WLH2.Count > 0 && WLH2[0].ToeRunout != DbHandler.NoValue)
            {
                if (_rightSteer)
                {
                    reference = WRH2[0];
                }
                else
                {
                    reference = WLH2[0];
                }
            }
            else
            {
                if (_rightSteer)
                {
                    reference = WRH1[0];
                }
                else
                {
                    reference = WLH1[0];
                }
            }

            _runoutReference = reference.ToeRunout;
            _referenceSavedDistance = reference.FrontDistance;

            // This choice tests the after wheel's Toe rather than its runout, so runout and total
            // toe can come from different records.
            if (WLH2 != null && WLH2.Count > 0 && WLH2[0].Toe != DbHandler.NoValue)
            {
                _totalToeReference = RHRef[0].TotalToe;
            }
            else
            {
                _totalToeReference = LHRef[0].TotalToe;
            }


            // Both tag axle kinds show the tag scene; every other axle type shows the steering
            // scene.
            switch (LHCurrent.AxleType)
            {
                case (int)AxleTypes.NonSteeredTagAxle:
                case (int)AxleTypes.SteeredTagAxle:
                    SceneAxle = TwinSteerContainer.AxleType.Tag;
                    break;
                default:
                    SceneAxle = TwinSteerContainer.AxleType.Steering;
                    break;
            }

            // Any twin steer value above DbHandler.NoValue counts as stored. In that case this run is
            // an after-adjustment measurement, and Save writes to the after-measurement records.
            MeasureMode = LHCurrent.TwinSteer > DbHandler.NoValue ? Global.MeasurementMode.After_Adjustement : Global.MeasurementMode.Before_Adjustement;

            // NaN until the first toe reply arrives in MeasureLive.
            _toeReference = double.NaN;
            _toeCurrent = double.NaN;

            // Handlers are attached to this fresh instance only; IsVisibleChanged detaches them
            // before disposing it.
            Ec = new EventControl()
            {
                UseSmallScales = DbHandler.Instance.CurrentOrderDetail.UseScalesOnVehicle,
                ScalesIsReversed = false
            };

            Ec.OnButton += Ec_OnButton;
            Ec.OnRequest += Ec_OnRequest;

            // Moves Idle to Setup, which sets the turn plate scene and clears the values.
            _stateMachine.Fire(Trigger.Init);
        }

        /// <summary>
        /// Exceptions thrown by the transition are caught and written to the console, so they do
        /// not reach EventControl.
        /// </summary>
        private void Ec_OnRequest(object sender, RequestModelBase e)
        {
            try
            {
                _stateMachine.Fire(_requestTrigger, e);
            }
            catch (Exception)
            {
                Console.WriteLine("Something Went wrong in Ec_OnRequest");
            }
        }

        /// <summary>
        /// Same pattern as Ec_OnRequest, for button messages.
        /// </summary>
        private void Ec_OnButton(object sender, ButtonMessageModel e)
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
        /// Returns true only when both live front distances lie within 0.7 of their saved values; a
        /// failure shows a dialog for the first offending head only.
        /// </summary>
        private bool CheckDistanceIfBothMeasHeadsAreAligned(double leftFrontDistance, double rightFrontDistance)
        {
            // In simulator mode the check is skipped entirely.
            if (UseSimulator == true)
            {
                return true;
            }

            bool heads_connected = true;

            // A NaN distance forces false, but because comparisons with NaN are false it shows no
            // dialog.
            if (double.IsNaN(leftFrontDistance) || double.IsNaN(rightFrontDistance))
            {
                heads_connected = false;
            }

            double delta = 0.7; // tested with Push-In Bar part 4620 that had an error of 0,52 mm
            double h;
            double j;
            // h is the steering-side distance, compared with the reference wheel's saved distance;
            // j is the other side, compared with the current wheel's.
            h = _rightSteer == true ? rightFrontDistance : leftFrontDistance;
            j = _rightSteer == true ? leftFrontDistance : rightFrontDistance;

            // Example: saved 500.0 and live 500.5 differ by 0.5 and pass; live 501.0 differs by
            // 1.0, exceeds 0.7, and triggers the dialog for that head.
            if (System.Math.Abs(h - _referenceSavedDistance) > delta)
            {
                heads_connected = false;
                ShowDialog(isRight: _rightSteer);
            }
            else if (System.Math.Abs(j - _currentSavedDistance) > delta)
            {
                heads_connected = false;
                ShowDialog(isRight: !_rightSteer);
            }

            return heads_connected;
        }

        /// <summary>
        /// Shows a modal dialog naming the misaligned head; an explicit false result leaves the
        /// menu, while true or null returns to the caller, which then fires PreviousState.
        /// </summary>
        private void ShowDialog(bool isRight)
        {
            // Invoke blocks the caller until the modal dialog closes, so the state machine waits
            // for the user's answer.
            Dispatcher.Invoke(() =>
            {
                var alignment = new CALVENIA.itrack2.dialogs.HeadsNotAligned();

                if (alignment.IsActive == false)
                {

                    if (isRight)
                    {
                        alignment.RightHead();
                    }
                    else
                    {
                        alignment.LeftHead();
                    }

                    // Important to trigger leave menu if value is false
                    if (false == alignment.ShowDialog())
                    {
                        LeaveMenu();
                    }

                    alignment.Close();
                }
            });
        }

        /// <summary>
        /// Converts one pair of raw toe readings into reference and current wheel toes,
        /// out-of-square values and twin steer, then publishes them. On a single-sided steerbox,
        /// out-of-square is one wheel's toe; otherwise it is half the right-minus-left difference.
        /// </summary>
        private void UpdateValues(double leftValue, double rightValue)
        {
            // fixe for middle punkt (runout = 0)
            if (DbHandler.Instance.CurrentOrderDetail.SinglesidedSteerbox == true)
            {
                // for SSS only the steer wheel goes straight. With direction "left" for example mean that the wheel is turned left so it has to measure sth like +2 degree
                // the 2 degree will be in the MP210 on the bargraf
                // the left / right signal and therefore the sign of the number from the LR4TWD4 will not change if the steerwheel is reversed 
                // because then its left from driversperspective but for the machine its right
                // therefore sign of the number will be negative
                if (_rightSteer)
                {
                    _toeReference = ItrackMath.GetCompensatedToe(rightValue, _runoutReference, Global.CenterLine, true);
                    _toeCurrent = ItrackMath.GetCompensatedToe(leftValue, _runoutCurrent, Global.CenterLine, false);

                    _rightReferenceToe = _toeReference;
                    _leftCurrentToe = _toeCurrent;

                    _oosReference = _rightReferenceToe;
                    _leftReferenceToe = _totalToeReference - _rightReferenceToe;

                    _rightCurrentToe = _totalToeCurrent - _leftCurrentToe;
                    _oosCurrent = _rightCurrentToe;

                    _twinSteer = _oosReference - _oosCurrent;
                }
                else
                {
                    _toeReference = ItrackMath.GetCompensatedToe(leftValue, _runoutReference, Global.CenterLine, false);
                    _toeCurrent = ItrackMath.GetCompensatedToe(rightValue, _runoutCurrent, Global.CenterLine, true);

                    _leftReferenceToe = _toeReference;
                    _rightCurrentToe = _toeCurrent;

                    _oosReference = _leftReferenceToe;
                    _rightReferenceToe = _totalToeReference - _leftReferenceToe;

                    _leftCurrentToe = _totalToeCurrent - _rightCurrentToe;
                    _oosCurrent = _leftCurrentToe;

                    _twinSteer = _oosReference - _oosCurrent;
                }
            }
            else
            {

                // Example with left steering: left compensated 0.10, right compensated 0.05,
                // reference total 0.30, current total 0.20 give reference right 0.20 and current
                // left 0.15.
                if (_rightSteer)
                {
                    _toeCurrent = ItrackMath.GetCompensatedToe(leftValue, _runoutCurrent, Global.CenterLine, rightSide: false);
                    _toeReference = ItrackMath.GetCompensatedToe(rightValue, _runoutReference, Global.CenterLine, rightSide: true);

                    _rightReferenceToe = _toeReference;
                    _leftReferenceToe = _totalToeReference - _rightReferenceToe;

                    _leftCurrentToe = _toeCurrent;
                    _rightCurrentToe = _totalToeCurrent - _leftCurrentToe;
                }
                else
                {
                    _toeReference = ItrackMath.GetCompensatedToe(leftValue, _runoutReference, Global.CenterLine, rightSide: false);
                    _toeCurrent = ItrackMath.GetCompensatedToe(rightValue, _runoutCurrent, Global.CenterLine, rightSide: true);

                    _leftReferenceToe = _toeReference;
                    _rightReferenceToe = _totalToeReference - _leftReferenceToe;

                    _rightCurrentToe = _toeCurrent;
                    _leftCurrentToe = _totalToeCurrent - _rightCurrentToe;
                }

                // Continuing the example: reference (0.20 - 0.10) / 2 = 0.05, current (0.05 -
                // 0.15) / 2 = -0.05, so twin steer is 0.10.
                _oosReference = (_rightReferenceToe - _leftReferenceToe) / 2;
                _oosCurrent = (_rightCurrentToe - _leftCurrentToe) / 2;

                _twinSteer = _oosReference - _oosCurrent;
            }

            // Stays null when either limit holds NoValue or less; otherwise it is true only when
            // twin steer lies strictly between the limits, so min -0.2, max 0.2 and twin 0.1 give
            // true, while twin 0.2 gives false.
            bool? twinSteerOutOfRange = null;

            if (_axleCriteriaCurrent.MinTwinSteerParallelism > DbHandler.NoValue && _axleCriteriaCurrent.MaxTwinSteerParallelism > DbHandler.NoValue)
            {
                twinSteerOutOfRange = _twinSteer > _axleCriteriaCurrent.MinTwinSteerParallelism && _twinSteer < _axleCriteriaCurrent.MaxTwinSteerParallelism;
            }

            // The first pair's flag is true when the reference out-of-square is below 1 in
            // magnitude; the current value carries no flag.
            Values = new TwinSteerContainer.ValuesModel
            {
                First = (_oosReference, System.Math.Abs(_oosReference) < 1),
                Second = (_oosCurrent, null),
                Delta = (_twinSteer, twinSteerOutOfRange)
            };
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name; blank names raise no event.
        /// </summary>
        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Exposes the language service's translator so the view can bind its text to it.
        /// </summary>
        public object Translate
        {
            get
            {
                return Global.LanguageService.Translate;
            }
        }

        /// <summary>
        /// Writes the values left by the last UpdateValues call, choosing before or after records
        /// from MeasureMode.
        /// </summary>
        private void Save()
        {
            bool saveAfter = MeasureMode == Global.MeasurementMode.After_Adjustement;
            // Reference toes go to the first wheel on each side of the first frame-1 axle,
            // together with the reference total toe.
            var axle = DbHandler.Instance.GetAxlesAndWheels(leftWheels: out var leftWheels, rightWheels: out var rightWheels, isAfter: saveAfter, frameNumber: 1).First();


            leftWheels[0].Toe = _leftReferenceToe;
            rightWheels[0].Toe = _rightReferenceToe;
            axle.TotalToe = _totalToeReference;
            DbHandler.Instance.SaveWheels(axle.AxleId, leftWheels[0], rightWheels[0]);
            DbHandler.Instance.SaveAxle(axle.AxleId, axle);

            // The current toes, centre point, twin steer and total toe go to the current axle's
            // records.
            Axle secAxle = DbHandler.Instance.GetCurrentAxle(isAfter: saveAfter);
            Wheel secLeft = DbHandler.Instance.GetCurrentWheel(rightWheel: false, isAfter: saveAfter);
            Wheel secRight = DbHandler.Instance.GetCurrentWheel(rightWheel: true, isAfter: saveAfter);

            secLeft.Toe = _leftCurrentToe;
            secRight.Toe = _rightCurrentToe;
            // In both branches the stored centre point equals the current out-of-square value from
            // UpdateValues.
            if (DbHandler.Instance.CurrentOrderDetail.SinglesidedSteerbox == true)
            {
                // for SSS the RSHA measures the toeCentrePoint
                secLeft.ToeCentrePoint = secRight.ToeCentrePoint = _rightSteer == true ? secRight.Toe : secLeft.Toe;
            }
            else
            {
                // for DSS  the RSHA measures the left and right wheel and the center must calculated - that is not possible in LR4
                secLeft.ToeCentrePoint = (_rightCurrentToe - _leftCurrentToe) / 2;
                secRight.ToeCentrePoint = (_rightCurrentToe - _leftCurrentToe) / 2;
            }

            // Storing this makes the next Activate see a stored twin steer and choose
            // after-adjustment mode.
            secAxle.TwinSteer = _twinSteer;

            secAxle.TotalToe = _totalToeCurrent;
            DbHandler.Instance.SaveWheels(secAxle.AxleId, secLeft, secRight);
            DbHandler.Instance.SaveAxle(secAxle.AxleId, secAxle);
        }

        private void HomeTile_Click(object sender, EventArgs e)
        {
            LeaveMenu();
        }

        /// <summary>
        /// Leaves menu and goes to main menu 
        /// </summary>
        private void LeaveMenu()
        {
            // Dispatcher.Invoke lets this be called from state machine actions and dialog code as
            // well as from click handlers.
            Dispatcher.Invoke(() => MenuBase.ActivateMenu(MenuBase.MenuEnum.Main));
        }

        /// <summary>
        /// Used when user presses OK in GUI.
        /// </summary>
        private void OKTile_Click(object sender, EventArgs e)
        {
            // Advances Setup to AlignMeasureHeads and MeasureLive to Done; in other states the
            // trigger is only logged.
            _stateMachine.Fire(Trigger.OkPressed);
        }

        /// <summary>
        /// Only the change to hidden is handled; becoming visible relies on Activate.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(bool)e.NewValue)
            {
                // OnIsVisibleChanged to False, this triggers 'Idle'.
                _stateMachine.Fire(Trigger.Idle);


                // Detaching first keeps the disposed EventControl from firing into the machine,
                // and the next Activate then attaches to its new instance.
                Ec.OnRequest -= Ec_OnRequest;
                Ec.OnButton -= Ec_OnButton;
                Ec.Dispose();
            }
        }

        /// <summary>
        /// Message and ButtonMessage are fired with the parameters registered in SetupStateMachine;
        /// the rest are fired bare.
        /// </summary>
        public enum Trigger
        {
            Idle,
            Init,
            Message,
            PreviousState,
            ButtonMessage,
            OkPressed,
            NextState,
        }

        /// <summary>
        /// The states run Idle, Setup, AlignMeasureHeads, MeasureLive, Done, which is not their
        /// declaration order.
        /// </summary>
        internal enum States
        {
            Idle,
            AlignMeasureHeads,
            Setup,
            MeasureLive,
            Done,
        }
    }
}
