/*
 * Walks the operator through measuring camber at full steering lock, first on the left wheel and
 * then on the right, shows the derived max-turn angle live, and stores the results on the current
 * wheel and axle records. Activate loads the axle and wheel records, creates a new EventControl,
 * subscribes to its events, powers both sides on and fires Init. A Stateless machine then moves
 * Idle → Setup → MeasureLeft → MeasureRight → Done. EventControl replies enter each state as
 * Message triggers, and the Next tile or a device button advances to the next state. Done
 * calculates, saves and returns to the main menu. Hiding the control forces Idle and disposes the
 * EventControl, so Activate must run before any trigger that touches Ec.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.itrack2.MeasureControl;
using CALVENIA.itrack2.MeasureControl.RequestModels;
using CALVENIA.itrack2.Persistance;
using CALVENIA.itrack2.ResourcePlayers;
using Stateless;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace CALVENIA.itrack2
{
    /// <summary>
    /// Interaction logic for AdjustMaxTurnMenu.xaml
    /// </summary>
    public partial class AdjustMaxTurnMenu : System.Windows.Controls.UserControl, Interfaces.IView, INotifyPropertyChanged
    {
        /// <summary>
        /// Measuring steps in the order the machine walks them; Idle is both the start state and
        /// the state forced when the control is hidden.
        /// </summary>
        internal enum States
        {
            Idle,
            Setup,
            MeasureLeft,
            MeasureRight,
            Done
        }

        /// <summary>
        /// Message carries a RequestModelBase reply and ButtonMessage carries a ButtonMessageModel;
        /// both are bound to typed parameters in SetupStateMachine.
        /// </summary>
        public enum Trigger
        {
            Idle,
            Init,
            Message,
            ButtonMessage,
            NextState
        }

        /// <summary>
        /// Immediate firing mode lets a handler fire a new trigger while a transition is running,
        /// as EnterSetup does when it fires NextState.
        /// </summary>
        StateMachine<States, Trigger> _stateMachine;
        /// <summary>
        /// Assigned in SetupStateMachine; Ec_OnRequest fires through it.
        /// </summary>
        StateMachine<States, Trigger>.TriggerWithParameters<CALVENIA.itrack2.MeasureControl.RequestModels.RequestModelBase>? _requestTrigger;
        StateMachine<States, Trigger>.TriggerWithParameters<CALVENIA.itrack2.MeasureControl.ButtonMessageModel>? _buttonTrigger;

        /// <summary>
        /// Replaced with a new instance on each Activate and disposed when the control is hidden;
        /// it is null until the first Activate.
        /// </summary>
        public MeasureControl.EventControl Ec { get; set; } = null!;


        /// <summary>
        /// Latest raw camber reading per side, kept by the Enter handlers.
        /// </summary>
        double _leftCamber = 0;
        double _rightCamber = 0;
        /// <summary>
        /// Camber captured at max turn by CalculateMaxTurn; if a side was never measured it stays 0
        /// when CalculateAndSave writes it to the wheel.
        /// </summary>
        double _leftCamberMaxTurn;
        double _rightCamberMaxTurn;

        /// <summary>
        /// Wheel records loaded in Activate; they supply KPI, caster and the turn readings that
        /// CalculateAndSave copies over.
        /// </summary>
        HomeBase.cs.Wheel _leftWheel;
        HomeBase.cs.Wheel _rightWheel;

        private bool _Simulator;
        public bool Simulator
        {
            get { return _Simulator; }
            set
            {
                _Simulator = value;
                OnPropertyChanged();
            }
        }
        private Global.MeasurementMode _MeasureMode;
        public Global.MeasurementMode MeasureMode
        {
            get { return _MeasureMode; }
            set
            {
                _MeasureMode = value;
                OnPropertyChanged();
            }
        }
        public object Translate
        {
            get { return Global.LanguageService.Translate; }
        }
        public ScaleIndicatorType ScaleIndicator
        {
            get { return Global.ScaleIndicator; }
        }

        /// <summary>
        /// The visibility flags change per state: MeasureLeft shows Next, and MeasureRight shows
        /// Save in place of Next.
        /// </summary>
        private bool _OkButtonVisible = true;
        public bool OkButtonVisible
        {
            get { return _OkButtonVisible; }
            set
            {
                _OkButtonVisible = value;
                OnPropertyChanged();
            }
        }
        private bool _NextButtonVisible = false;
        public bool NextButtonVisible
        {
            get { return _NextButtonVisible; }
            set
            {
                _NextButtonVisible = value;
                OnPropertyChanged();
            }
        }
        private bool _SaveButtonVisible = false;
        public bool SaveButtonVisible
        {
            get { return _SaveButtonVisible; }
            set
            {
                _SaveButtonVisible = value;
                OnPropertyChanged();
            }
        }

        private CALVENIA.itrack2.ResourcePlayers.MaxTurnContainer.SceneEnum _Scene;
        public CALVENIA.itrack2.ResourcePlayers.MaxTurnContainer.SceneEnum Scene
        {
            get { return _Scene; }
            set
            {
                _Scene = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Max-turn angle in degrees for the bound display; it is NaN until the first camber reply
        /// for that side.
        /// </summary>
        private double _LeftValue;
        public double LeftValue
        {
            get { return _LeftValue; }
            set
            {
                _LeftValue = value;
                OnPropertyChanged();
            }
        }
        private double _RightValue;
        public double RightValue
        {
            get { return _RightValue; }
            set
            {
                _RightValue = value;
                OnPropertyChanged();
            }
        }
        private string _LeftColor;
        public string LeftColor
        {
            get { return _LeftColor; }
            set
            {
                _LeftColor = value;
                OnPropertyChanged();
            }
        }
        private string _RightColor;
        public string RightColor
        {
            get { return _RightColor; }
            set
            {
                _RightColor = value;
                OnPropertyChanged();
            }
        }
        private HomeBase.cs.AxleTypes _AnimationAxleType;
        public HomeBase.cs.AxleTypes AnimationAxleType
        {
            get { return _AnimationAxleType; }
            set
            {
                _AnimationAxleType = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set by CalculateMaxTurn to the side of the latest reading.
        /// </summary>
        private bool _IsLeft;
        public bool IsLeft
        {
            get { return _IsLeft; }
            set
            {
                _IsLeft = value;
                OnPropertyChanged();
            }
        }


        // INotifyPropertyChanged
        public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// A null, empty or whitespace property name raises no event.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }


        /// <summary>
        /// Unhandled triggers are logged rather than thrown, so a stray Next click or a late reply
        /// in the wrong state is harmless.
        /// </summary>
        public AdjustMaxTurnMenu()
        {
            InitializeComponent();
            _stateMachine = new StateMachine<States, Trigger>(States.Idle, FiringMode.Immediate);
            _stateMachine.OnUnhandledTrigger((state, trigger) =>
                PrintUnhandledTrigger(state, trigger)
            );
            SetupStateMachine();
        }

        void PrintUnhandledTrigger(States state, Trigger trigger)
        {
            string? unhandled = $"Unhandled trigger in AdjustMaxTurnMenu, state = {state.ToString()}, trigger = {trigger.ToString()}";
            Global.Logger.Debug(unhandled);
        }

        /// <summary>
        /// Parameterised triggers are registered before any Configure call that uses them.
        /// </summary>
        void SetupStateMachine()
        {
            _requestTrigger = _stateMachine.SetTriggerParameters<CALVENIA.itrack2.MeasureControl.RequestModels.RequestModelBase>(Trigger.Message);
            _buttonTrigger = _stateMachine.SetTriggerParameters<CALVENIA.itrack2.MeasureControl.ButtonMessageModel>(Trigger.ButtonMessage);

            // Reentry on Idle keeps the Idle fired when the control is hidden valid even while
            // already idle.
            _stateMachine.Configure(States.Idle)
                .PermitReentry(Trigger.Idle)
                .Permit(Trigger.Init, States.Setup)
                .OnEntry(EnterIdle)
                ;

            // Setup's entry sends the combined toe/camber request, and its reply advances to
            // MeasureLeft.
            _stateMachine.Configure(States.Setup)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.MeasureLeft)
                .OnEntry(InitSetup)
                .InternalTransition(_requestTrigger, (message, t) => EnterSetup(message))
                ;

            // Either the Next tile (NextState) or a device button message moves on to
            // MeasureRight.
            _stateMachine.Configure(States.MeasureLeft)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.MeasureRight)
                .PermitIf(_buttonTrigger, States.MeasureRight)
                .OnEntry(InitMeasureLeft)
                .InternalTransition(_requestTrigger, (message, t) => EnterMeasureLeft(message))
                ;

            // Leaving MeasureRight by Next or a button enters Done, which saves.
            _stateMachine.Configure(States.MeasureRight)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.Done)
                .PermitIf(_buttonTrigger, States.Done)
                .OnEntry(InitMeasureRight)
                .InternalTransition(_requestTrigger, (message, t) => EnterMeasureRight(message))
                ;

            // Done has no exit except Idle; its entry action leaves the menu.
            _stateMachine.Configure(States.Done)
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(InitDone)
                ;
        }

        void OnEachStateTransition(StateMachine<States, Trigger>.Transition transition)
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
        /// One request for toe and camber on both sides; both displays are cleared to NaN.
        /// </summary>
        void InitSetup()
        {
            Ec.Request(new RequestModelBase[] { new RequestModelToeCamberBoth() });

            LeftValue = Double.NaN;
            RightValue = Double.NaN;
        }

        /// <summary>
        /// Only the reply to the combined request advances; any other reply type is ignored in
        /// Setup.
        /// </summary>
        void EnterSetup(RequestModelBase message)
        {
            if (message is RequestModelToeCamberBoth)
            {
                _stateMachine.Fire(Trigger.NextState);
            }
        }

        /// <summary>
        /// A repeating left-camber request streams replies, and each reply runs EnterMeasureLeft
        /// until the repeat is aborted.
        /// </summary>
        void InitMeasureLeft()
        {
            LeftValue = Double.NaN;
            OkButtonVisible = false;
            NextButtonVisible = true;
            SaveButtonVisible = false;

            Ec.RepeatRequest(new RequestModelBase[] { new RequestModelCamber(EcSide.Left) });
        }
        /// <summary>
        /// CalculateMaxTurn's result is divided by 1000 and converted from radians, e.g. 349 →
        /// 0.349 rad → about 20.0°.
        /// </summary>
        void EnterMeasureLeft(RequestModelBase message)
        {
            if (message is RequestModelCamber)
            {
                _leftCamber = (message as RequestModelCamber).Camber;
                // Each reply overwrites the stored left max-turn camber, so the value present when
                // the operator advances is the one saved.
                LeftValue = Math.Angle.RadiansToDegrees(CalculateMaxTurn(_leftCamber, true) / 1000);
            }
        }

        /// <summary>
        /// The left repeat is aborted before the right one starts, so only right readings keep
        /// arriving.
        /// </summary>
        void InitMeasureRight()
        {
            RightValue = Double.NaN;
            OkButtonVisible = false;
            NextButtonVisible = false;
            SaveButtonVisible = true;

            Ec.AbortRepeat();
            Ec.RepeatRequest(new RequestModelBase[] { new RequestModelCamber(EcSide.Right) });
        }
        void EnterMeasureRight(RequestModelBase message)
        {
            if (message is RequestModelCamber)
            {
                // Replies from the other side are dropped, so a late left reading cannot overwrite
                // the right value.
                if (message.ReceivedSide == EcSide.Right)
                {
                    _rightCamber = (message as RequestModelCamber).Camber;
                    RightValue = Math.Angle.RadiansToDegrees(CalculateMaxTurn(_rightCamber, false) / 1000);
                }
            }
        }

        /// <summary>
        /// The menu is left even when calculating or saving fails; the error is shown through the
        /// dispatcher.
        /// </summary>
        void InitDone()
        {
            try
            {
                CalculateAndSave();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Something Went wrong in CalculateAndSave: " + ex.Message);
                this.Dispatcher.Invoke(() => System.Windows.MessageBox.Show(ex.Message));
            }
            LeaveMenu();
        }


        /// <summary>
        /// Should be "public void Activate()" in every class that implements IView.
        /// </summary>
        public void Activate()
        {
            // Binds the XAML to this control's own properties.
            DataContext = this;

            Global.HelpSystemService.SetBookmark(HomeBase.Interfaces.ItrackIIBookMark.AdjustMaxTurn);

            // Falls back to false when the first communication head is null.
            Simulator = Global.CommunicationHead[0]?.Simulator ?? false;

            Axle axle = DbHandler.Instance.GetCurrentAxle(false);
            Axle driverAxle = DbHandler.Instance.GetCurrentAxle(true);

            // CalculateAndSave reads this mode to pick the records it writes; After_Adjustement
            // selects the driver-side set there.
            MeasureMode = Global.MeasurementMode.After_Adjustement;
            // The driver-side axle's Toot20Left decides which records to load: any stored value
            // selects the driver-side axle and wheels, and NoValue selects the other set.
            bool left = !(driverAxle.Toot20Left == DbHandler.NoValue);
            axle = DbHandler.Instance.GetCurrentAxle(left);
            _leftWheel = DbHandler.Instance.GetCurrentWheel(false, left);
            _rightWheel = DbHandler.Instance.GetCurrentWheel(true, left);

            // load data from storage
            OrderDetail order = DbHandler.Instance.CurrentOrderDetail;
            // A fresh EventControl per activation, configured with the scale options of the
            // current order.
            Ec = new EventControl()
            {
                UseSmallScales = order.UseScalesOnVehicle,
                ScalesIsReversed = order.ScalesIsReverse,
            };

            Scene = CALVENIA.itrack2.ResourcePlayers.MaxTurnContainer.SceneEnum.Adjust;
            AnimationAxleType = (HomeBase.cs.AxleTypes)axle.AxleType;

            // Handlers are attached before the first request so no reply is lost.
            Ec.OnButton += Ec_OnButton;
            Ec.OnRequest += Ec_OnRequest;

            Ec.Request(new RequestModelBase[] { new RequestModelPowerOn(EcSide.Both) });

            // Moves to Setup, whose entry sends the first measurement request.
            _stateMachine.Fire(Trigger.Init);
        }

        /// <summary>
        /// Every EventControl reply becomes a Message trigger for the current state; exceptions are
        /// caught and only printed to the console.
        /// </summary>
        void Ec_OnRequest(object sender, RequestModelBase e)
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
        /// Device buttons become ButtonMessage triggers; only MeasureLeft and MeasureRight accept
        /// them.
        /// </summary>
        void Ec_OnButton(object sender, ButtonMessageModel e)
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
        /// Copies the turn readings from the wheels loaded at Activate onto freshly fetched
        /// records, computes TOOT and max-turn toe, and stores the wheels and axle.
        /// </summary>
        void CalculateAndSave()
        {
            bool left = MeasureMode == Global.MeasurementMode.After_Adjustement;
            Axle axle = DbHandler.Instance.GetCurrentAxle(left);
            Wheel wheelL = DbHandler.Instance.GetCurrentWheel(false, left);
            Wheel wheelR = DbHandler.Instance.GetCurrentWheel(true, left);

            // Init Wheels
            wheelL.Toe0Turn = _leftWheel.Toe0Turn;
            wheelL.Toe20LeftTurn = _leftWheel.Toe20LeftTurn;
            wheelL.Toe20RightTurn = _leftWheel.Toe20RightTurn;
            wheelL.Camber0Turn = _leftWheel.Camber0Turn;
            wheelL.Camber20LeftTurn = _leftWheel.Camber20LeftTurn;
            wheelL.Camber20RightTurn = _leftWheel.Camber20RightTurn;

            wheelR.Toe0Turn = _rightWheel.Toe0Turn;
            wheelR.Toe20LeftTurn = _rightWheel.Toe20LeftTurn;
            wheelR.Toe20RightTurn = _rightWheel.Toe20RightTurn;
            wheelR.Camber0Turn = _rightWheel.Camber0Turn;
            wheelR.Camber20LeftTurn = _rightWheel.Camber20LeftTurn;
            wheelR.Camber20RightTurn = _rightWheel.Camber20RightTurn;
            
            // TOOT 20 Calculations
            axle.Toot20Left = Math.Calculations.CalcTOOTLeft(wheelL.Toe20LeftTurn, wheelR.Toe20LeftTurn, wheelL.Toe0Turn + wheelR.Toe0Turn);
            // Both TOOT values take the sum of the two wheels' straight-ahead toe as their third
            // argument.
            axle.Toot20Right = Math.Calculations.CalcTOOTRight(wheelL.Toe20RightTurn, wheelR.Toe20RightTurn, wheelL.Toe0Turn + wheelR.Toe0Turn);

            // MAX TURN Calculations
            wheelL.Caster = _leftWheel.Caster;
            wheelR.Caster = _rightWheel.Caster;
            wheelL.KPI = _leftWheel.KPI;
            wheelR.KPI = _rightWheel.KPI;
            // Reuses the cambers captured during the measuring states, with the same formulas
            // CalculateMaxTurn used for the display.
            wheelL.CamberMaxTurn = _leftCamberMaxTurn;
            wheelL.ToeMaxTurn = Math.Calculations.CalcMaxTurnLeftA(wheelL.KPI, wheelL.Caster, _leftCamberMaxTurn, wheelL.Camber0Turn);
            wheelR.CamberMaxTurn = _rightCamberMaxTurn;
            wheelR.ToeMaxTurn = Math.Calculations.CalcMaxTurnRightA(wheelR.KPI, wheelR.Caster, _rightCamberMaxTurn, wheelR.Camber0Turn);

            // Wheels are stored before the axle, both keyed by the axle's id.
            DbHandler.Instance.SaveWheels(axle.AxleId, wheelL, wheelR);
            DbHandler.Instance.SaveAxle(axle.AxleId, axle);

            LeaveMenu();
        }

        /// <summary>
        /// Stores the camber as that side's max-turn camber and returns the formula result from
        /// that wheel's KPI, caster and straight-ahead camber; callers scale it by 1/1000 to
        /// radians.
        /// </summary>
        double CalculateMaxTurn(double camberValue, bool left)
        {
            if (left)
            {
                IsLeft = left;
                _leftCamberMaxTurn = camberValue;
                return Math.Calculations.CalcMaxTurnLeftA(_leftWheel.KPI, _leftWheel.Caster, _leftCamberMaxTurn, _leftWheel.Camber0Turn);
            }
            else
            {
                IsLeft = left;
                _rightCamberMaxTurn = camberValue;
                return Math.Calculations.CalcMaxTurnRightA(_rightWheel.KPI, _rightWheel.Caster, _rightCamberMaxTurn, _rightWheel.Camber0Turn);
            }
        }

        /// <summary>
        /// Runs through the dispatcher so it can be called from EventControl callbacks as well as
        /// from UI events.
        /// </summary>
        void LeaveMenu()
        {
            this.Dispatcher.Invoke(() =>
            {
                MenuBase.ActivateMenu(MenuBase.MenuEnum.Main);
            });
        }

        /// <summary>
        /// Going back leaves the menu without saving anything.
        /// </summary>
        private void PrevTile_Click(object sender, EventArgs e)
        {
            LeaveMenu();
        }

        private void NextTile_Click(object sender, EventArgs e)
        {
            // Advances Setup→MeasureLeft→MeasureRight→Done; in Idle or Done the trigger is only
            // logged as unhandled.
            _stateMachine.Fire(Trigger.NextState);
        }

        private void UserControl_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // On hide the machine is reset to Idle before the handlers are detached and Ec is
            // disposed; the next Activate builds a new EventControl.
            if ((bool)e.NewValue == false)
            {
                _stateMachine.Fire(Trigger.Idle);
                Ec.OnRequest -= Ec_OnRequest;
                Ec.OnButton -= Ec_OnButton;
                Ec.Dispose();
            }
        }
    }
}
