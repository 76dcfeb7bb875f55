/*
 * Runs a guided runout measurement as a Stateless state machine driven by an EventControl.
 * Activate resets five toe slots, creates the EventControl, subscribes to its button and request
 * events and fires Init. Each button event enters the machine as a parameterised trigger whose
 * handler asks the EventControl for a toe reading. The reading comes back as a request event and
 * is stored before the handler fires NextState. The two adjust states compare repeated readings
 * with the midpoint of an earlier pair, and a button press advances only while the difference is
 * within ±0.25. Hiding the control fires Idle and disposes the EventControl.
 */
using CALVENIA.itrack2.Persistance;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security.RightsManagement;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using HelixToolkit.Wpf;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.itrack2.MeasureControl;
using Stateless;
using CALVENIA.WPFUtilities;
using CALVENIA.itrack2.MeasureControl.RequestModels;
using System.ComponentModel;

namespace CALVENIA.itrack2
{
    /// <summary>
    /// Interaction logic for MeasureRunout.xaml
    /// </summary>
    public partial class MeasureRunout : UserControl, Interfaces.IView, INotifyPropertyChanged
    {
        /// <summary>
        /// Read from DbHandler on each Activate and used for the scale options of the new
        /// EventControl.
        /// </summary>
        OrderDetail _orderDetail = null;
        /// <summary>
        /// A new one is created on each Activate and disposed when the control is hidden, so every
        /// handler that calls it assumes Activate has run.
        /// </summary>
        EventControl _ec = null;

        #region Property notification

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the binding engine; a blank name is ignored, so calling with
        /// an empty string sends nothing.
        /// </summary>
        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region public properties

        /// <summary>
        /// Exposes the global language service's translator to the XAML bindings.
        /// </summary>
        public object Translate
        {
            get { return Global.LanguageService.Translate; }
        }

        public bool Simulator
        {
            get
            {
                return _simulator;
            }
            set
            {
                _simulator = value;
                this.OnPropertyChanged("Simulator");
            }
        }

        public bool PressButtonLeftVisible
        {
            get
            { return _pressButtonLeftVisible; }
            set
            {
                _pressButtonLeftVisible = value;
                this.OnPropertyChanged("PressButtonLeftVisible");
            }

        }

        public bool PressButtonRightVisible
        {
            get
            { return _pressButtonRightVisible; }
            set
            {
                _pressButtonRightVisible = value;
                this.OnPropertyChanged("PressButtonRightVisible");
            }

        }
        public bool RunoutVisible
        {
            get
            {
                return _RunoutVisible;
            }
            set
            {
                _RunoutVisible = value;
                this.OnPropertyChanged("RunoutVisible");
            }
        }

        /// <summary>
        /// Read from the global setting on each get, with no change notification of its own.
        /// </summary>
        public ScaleIndicatorType ScaleIndicator
        {
            get { return Global.ScaleIndicator; }
        }

        /// <summary>
        /// Picks the animation page the runout player shows; the entry action of each state sets
        /// it.
        /// </summary>
        public ResourcePlayers.RunoutHtmlContainer.TurnEnum RunoutScene 
        { 
            get
            { return _runoutScene; }
            set
            {
                _runoutScene = value;
                OnPropertyChanged("RunoutScene");
            }

        }

        /// <summary>
        /// Number shown to the user: the live difference in the adjust states and the result in
        /// CalculateAndSave, NaN until the first adjust reading arrives.
        /// </summary>
        public double Value
        {
            get { return _value; }
            set
            {
                _value = value;
                this.OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// Extra information 
        /// </summary>
        public string Text
        {
            get
            { return _text; }
            set
            {
                _text = value;
                this.OnPropertyChanged("Text");
            }
        }

        /// <summary>
        /// Set in Activate from the current frame: After_Adjustement when its horizontal reference
        /// is above DbHandler.NoValue, otherwise Before_Adjustement.
        /// </summary>
        public Global.MeasurementMode MeasureMode
        {
            get { return _measureMode; }
            set
            {
                _measureMode = value;
                this.OnPropertyChanged("MeasureMode");
            }
        }

        #endregion

        #region private

        /// <summary>
        /// Five toe slots, indexed 0 to 4 by the five turn states in order; Activate fills them
        /// with NaN so the handlers can assign by index without growing the list.
        /// </summary>
        List<double> _toeValues = new List<double>();
        /// <summary>
        /// Midpoint of the current pair: slots 0 and 1 for the white adjust, then slots 2 and 3 for
        /// the black adjust.
        /// </summary>
        double _goalValue = double.NaN;
        double _differenceWhite = double.NaN;
        double _differenceBlack = double.NaN;

        /// <summary>
        /// Side reported by the first reading; later requests ask for this side and ShowPressButton
        /// uses it to pick which hint to show.
        /// </summary>
        EcSide _measureSide = EcSide.Unknown;
        /// <summary>
        /// Guard for leaving an adjust state; each adjust reading sets it and entering an adjust
        /// state clears it.
        /// </summary>
        bool _conditionOk = false;
        /// <summary>
        /// Unit id of the button that started the cycle, -1 until then; the later turn states
        /// ignore presses from other units.
        /// </summary>
        int _buttonId = -1;
        /// <summary>
        /// Last raw toe reading taken during the black adjust, used with slot 4 for the result.
        /// </summary>
        double _m_C2_L = double.NaN;
        bool _simulator = false;
        bool _RunoutVisible = false;
        bool _pressButtonLeftVisible = false;
        bool _pressButtonRightVisible = false;

        ResourcePlayers.RunoutHtmlContainer.TurnEnum _runoutScene = ResourcePlayers.RunoutHtmlContainer.TurnEnum.Turn45;


        double _value = 0;
        string _text;
        Global.MeasurementMode _measureMode;
        #endregion

        public MeasureRunout()
        {
            InitializeComponent();

            // Queued firing mode makes a trigger fired from inside a handler (NextState after a
            // reading, or from EnterDone) run only after the current transition has finished.
            _stateMachine = new Stateless.StateMachine<States, Trigger>(States.Idle, FiringMode.Queued);
            // A trigger with no permitted transition in the current state is logged here instead
            // of throwing; this includes a press in an adjust state while out of tolerance.
            _stateMachine.OnUnhandledTrigger((state, trigger) => PrintUnhandledTrigger(state, trigger));
            SetupStateMachine();

        }

        #region State table

        /// <summary>
        /// Steps in the order a cycle runs them; Done leads back to TurnWheel45.
        /// </summary>
        internal enum States
        {
            Idle, TurnWheel45, TurnWheel180, AdjustWhite, TurnWheel315, TurnWheel180Second, AdjustBlack, TurnWheel225, CalculateAndSave, Done
        }

        /// <summary>
        /// Message and ButtonMessage carry their payload through the parameterised triggers;
        /// NextState advances after a reading is stored; Idle is permitted from every state.
        /// </summary>
        public enum Trigger
        {
            Idle, Init, Message, ButtonMessage, NextState, OkPressed
        }

        StateMachine<States, Trigger> _stateMachine;
        /// <summary>
        /// Request and button events are fired through these so the handlers receive the payload.
        /// </summary>
        Stateless.StateMachine<States, Trigger>.TriggerWithParameters<RequestModelBase> _requestTrigger;
        StateMachine<States, Trigger>.TriggerWithParameters<ButtonMessageModel> _buttonTrigger;


        private void PrintUnhandledTrigger(States state, Trigger trigger)
        {
            string message = "Unhandled trigger in MeasureRunout, state = " + state.ToString() + ", trigger = " + trigger.ToString();
            Global.Logger.Debug(message);

        }

        /// <summary>
        /// The turn states handle both events as internal transitions, so a reading or a press
        /// never leaves the state on its own; only the handler's own NextState moves on.
        /// </summary>
        private void SetupStateMachine()
        {
            _requestTrigger = _stateMachine.SetTriggerParameters<RequestModelBase>(Trigger.Message);
            _buttonTrigger = _stateMachine.SetTriggerParameters<ButtonMessageModel>(Trigger.ButtonMessage);

            _stateMachine.Configure(States.Idle)
                .PermitReentry(Trigger.Idle)
                .Permit(Trigger.Init, States.TurnWheel45)
                .OnEntry(EnterIdle);

            #region Wheel on 45 deg
            _stateMachine.Configure(States.TurnWheel45)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.TurnWheel180)
                .OnEntry(InitTurnWheel45)
                .InternalTransition(_buttonTrigger, (message, t) => EnterTurnWheel45Button(message))
                .InternalTransition(_requestTrigger, (message, t) => EnterTurnWheel45(message));
            #endregion

            #region Wheel on 225 deg
            _stateMachine.Configure(States.TurnWheel180)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.AdjustWhite)
                .OnEntry(InitTurnWheel180)
                .InternalTransition(_buttonTrigger, (message, t) => EnterTurnWheel180Button(message))
                .InternalTransition(_requestTrigger, (message, t) => EnterTurnWheel180(message));
            #endregion

            #region White marker - adjust
            // There is no internal button handler here, so a press is a real transition to
            // TurnWheel315, allowed only while the last reading was within tolerance.
            _stateMachine.Configure(States.AdjustWhite)
                .Permit(Trigger.Idle, States.Idle)
                .PermitIf(Trigger.ButtonMessage, States.TurnWheel315, () => _conditionOk)
                .OnEntry(InitAdjustWhite)
                .InternalTransition(_requestTrigger, (message, t) => EnterAdjustWhite(message));
            #endregion

            #region Wheel on 315 deg
            _stateMachine.Configure(States.TurnWheel315)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.TurnWheel180Second)
                .OnEntry(InitTurnWheel315)
                .InternalTransition(_buttonTrigger, (message, t) => EnterTurnWheel315Button(message))
                .InternalTransition(_requestTrigger, (message, t) => EnterTurnWheel315(message));

            #endregion

            #region Wheel on 135 deg second
            _stateMachine.Configure(States.TurnWheel180Second)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.AdjustBlack)
                .OnEntry(InitTurnWheel180Second)
                .InternalTransition(_buttonTrigger, (message, t) => EnterTurnWheel180SecondButton(message))
                .InternalTransition(_requestTrigger, (message, t) => EnterTurnWheel180Second(message));

            #endregion

            #region Black marker - adjust
            // Same pattern as AdjustWhite, leading to TurnWheel225.
            _stateMachine.Configure(States.AdjustBlack)
                .Permit(Trigger.Idle, States.Idle)
                .PermitIf(Trigger.ButtonMessage, States.TurnWheel225, () => _conditionOk)
                .OnEntry(InitAdjustBlack)
                .InternalTransition(_requestTrigger, (message, t) => EnterAdjustBlack(message));
            #endregion

            #region Wheel on 225 dev second
            _stateMachine.Configure(States.TurnWheel225)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.CalculateAndSave)
                .OnEntry(InitTurnWheel225)
                .InternalTransition(_buttonTrigger, (message, t) => EnterTurnWheel225Button(message))
                .InternalTransition(_requestTrigger, (message, t) => EnterTurnWheel225(message));

            #endregion

            #region Calculate and save
            // Any button press moves on to Done, whatever its unit id.
            _stateMachine.Configure(States.CalculateAndSave)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.ButtonMessage, States.Done)
                .OnEntry(EnterCalculateAndSave);
            #endregion

            #region Done
            // NextState, fired by EnterDone itself, starts a new cycle at TurnWheel45; the toe
            // slots are not cleared, so each one is overwritten as the new cycle reaches it.
            _stateMachine.Configure(States.Done)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.TurnWheel45)
                .OnEntry(EnterDone);
            #endregion
        }

        private void OnEachStateTransition(Stateless.StateMachine<States, Trigger>.Transition transition)
        {
            Console.WriteLine("--------------------------- new transition ---------------------------");

            if (_stateMachine.State.Equals(transition.Destination))
            {
                Console.WriteLine(String.Format("StateMachine.OnStateChange -> Transition Destination/Current State: {0}", transition.Destination.ToString()));
            }
            else
            {
                Console.WriteLine(String.Format("StateMachine.OnStateChange -> Current State: {0}", _stateMachine.State.ToString()));
                Console.WriteLine(String.Format("StateMachine.OnStateChange -> Transition Destination: {0}", transition.Destination.ToString()));
            }
            Console.WriteLine(String.Format("StateMachine.OnStateChange -> Transition Source: {0}", transition.Source.ToString()));
            Console.WriteLine(String.Format("StateMachine.OnStateChange -> Transition IsReentry: {0}", transition.IsReentry.ToString()));
            Console.WriteLine(String.Format("StateMachine.OnStateChange -> Transition Trigger: {0}", transition.Trigger.ToString()));
        }


        /// <summary>
        /// Resets the player to the first scene so that a later Init starts from the 45 picture.
        /// </summary>
        private void EnterIdle()
        {
            this.RunoutVisible = true;
            this.RunoutScene = ResourcePlayers.RunoutHtmlContainer.TurnEnum.Turn45; 

        }

        #region Wheel 45 deg
        private void InitTurnWheel45()
        {
            this.RunoutVisible = true;
            this.RunoutScene = ResourcePlayers.RunoutHtmlContainer.TurnEnum.Turn45; 

        }

        /// <summary>
        /// Accepts a press from any unit, records its id for the later states and requests a toe
        /// reading for the side the press reports.
        /// </summary>
        private void EnterTurnWheel45Button(ButtonMessageModel message)
        {
            if (message is ButtonMessageModel model)
            {
                _buttonId = model.UnitId;
                _ec.Request(new RequestModelBase[] { new RequestModelToe(model.Side) });
            }
        }

        /// <summary>
        /// The reply fills slot 0 and fixes the measuring side, then queues NextState to
        /// TurnWheel180.
        /// </summary>
        private void EnterTurnWheel45(RequestModelBase message)
        {
            if (message is RequestModelToe model)
            {
                _toeValues[0] = model.Toe;
                _measureSide = model.ReceivedSide;
                _stateMachine.Fire(Trigger.NextState);
            }
        }
        #endregion

        #region Wheel 180 deg
        private void InitTurnWheel180()
        {
            this.RunoutScene = ResourcePlayers.RunoutHtmlContainer.TurnEnum.Turn225;
        }

        /// <summary>
        /// Presses from units other than the one that started the cycle are ignored.
        /// </summary>
        private void EnterTurnWheel180Button(ButtonMessageModel message)
        {
            if (message is ButtonMessageModel model && model.UnitId == _buttonId)
            {
                _ec.Request(new RequestModelBase[] { new RequestModelToe(_measureSide) });
            }
        }

        /// <summary>
        /// The second reading sets the white goal as the mean of the pair, e.g. 1.2 and 0.8 give
        /// 1.0; the difference is reset to NaN so InitAdjustWhite shows no old value.
        /// </summary>
        private void EnterTurnWheel180(RequestModelBase message)
        {
            if (message is RequestModelToe model)
            {
                _toeValues[1] = model.Toe;
                _goalValue = (_toeValues[0] + _toeValues[1]) / 2.0;
                _differenceWhite = double.NaN;

                _stateMachine.Fire(Trigger.NextState);
            }
        }
        #endregion

        #region White marker adjust
        /// <summary>
        /// Starts repeated toe requests; each reply goes to EnterAdjustWhite until InitTurnWheel315
        /// aborts the repeat.
        /// </summary>
        private void InitAdjustWhite()
        {
            _conditionOk = false;
            this.RunoutScene = ResourcePlayers.RunoutHtmlContainer.TurnEnum.Turn225Check;

            this.Value = _differenceWhite;
            this.Text = "white";
            ShowPressButton(true);
            _ec.RepeatRequest(new RequestModelBase[] { new RequestModelToe(_measureSide) });
        }

        private void EnterAdjustWhite(RequestModelBase message)
        {
            if (message is RequestModelToe model)
            {
                // E.g. goal 1.0 and reading 1.1 give 0.1, inside the open band from -0.25 to 0.25,
                // so a press may advance; 1.3 gives 0.3 and the press does not advance. Exactly
                // ±0.25 counts as outside.
                _differenceWhite = model.Toe - _goalValue;
                this.Value = _differenceWhite; 
                if (_differenceWhite < 0.25 && _differenceWhite > -0.25)
                {
                    _conditionOk = true;
                }
                else
                {
                    _conditionOk = false;
                }

            }
        }
        #endregion

        #region Wheel 315 deg
        private void InitTurnWheel315()
        {
            // Stops the repeated requests of the adjust state before single readings resume, and
            // hides the press hint.
            _ec.AbortRepeat();
            ShowPressButton(false);

            this.RunoutScene = ResourcePlayers.RunoutHtmlContainer.TurnEnum.Turn315; 

        }

        private void EnterTurnWheel315Button(ButtonMessageModel message)
        {
            if (message is ButtonMessageModel model && model.UnitId == _buttonId)
            {
                _ec.Request(new RequestModelBase[] { new RequestModelToe(_measureSide) });
            }
        }

        private void EnterTurnWheel315(RequestModelBase message)
        {
            if (message is RequestModelToe model)
            {
                // Slot 2 is the first of the black pair.
                _toeValues[2] = model.Toe;

                _stateMachine.Fire(Trigger.NextState);
            }
        }

        #endregion

        #region wheel 135 deg second
        private void InitTurnWheel180Second()
        {

            this.RunoutScene = ResourcePlayers.RunoutHtmlContainer.TurnEnum.Turn135; 
        }

        private void EnterTurnWheel180SecondButton(ButtonMessageModel message)
        {
            if (message is ButtonMessageModel model && model.UnitId == _buttonId)
            {
                _ec.Request(new RequestModelBase[] { new RequestModelToe(_measureSide) });
            }
        }

        private void EnterTurnWheel180Second(RequestModelBase message)
        {
            if (message is RequestModelToe model)
            {
                // Slot 3 pairs with slot 2 to set the black goal, replacing the white goal; the
                // difference is reset as in the white step.
                _toeValues[3] = model.Toe;
                _goalValue = (_toeValues[2] + _toeValues[3]) / 2.0;
                _differenceBlack = double.NaN;

                _stateMachine.Fire(Trigger.NextState);
            }
        }
        #endregion

        #region Black marker adjust
        private void InitAdjustBlack()
        {
            _conditionOk = false;
            this.RunoutScene = ResourcePlayers.RunoutHtmlContainer.TurnEnum.Turn135Check;

            this.Value = _differenceBlack;
            // The difference was just reset, so this is the text of NaN, and later readings do not
            // update it.
            this.Text = _differenceBlack.ToString();

            ShowPressButton(true);
            _ec.RepeatRequest(new RequestModelBase[] { new RequestModelToe(_measureSide) });
        }

        private void EnterAdjustBlack(RequestModelBase message)
        {
            if (message is RequestModelToe model)
            {
                _differenceBlack = model.Toe - _goalValue;
                // Keeps the raw reading, not the difference, for the result.
                _m_C2_L = model.Toe;
                this.Value = _differenceBlack;

                if (_differenceBlack < 0.25 && _differenceBlack > -0.25)
                {
                    _conditionOk = true;
                }
                else
                {
                    _conditionOk = false;
                }

            }
        }
        #endregion

        #region Wheel 225 Second
        /// <summary>
        /// Same as InitTurnWheel315: ends the repeat and hides the press hint.
        /// </summary>
        private void InitTurnWheel225()
        {
            _ec.AbortRepeat();
            ShowPressButton(false);

            this.RunoutScene = ResourcePlayers.RunoutHtmlContainer.TurnEnum.Turn225Second; 

        }

        private void EnterTurnWheel225Button(ButtonMessageModel message)
        {
            if (message is ButtonMessageModel model && model.UnitId == _buttonId)
            {
                _ec.Request(new RequestModelBase[] { new RequestModelToe(_measureSide) });
            }
        }

        private void EnterTurnWheel225(RequestModelBase message)
        {
            if (message is RequestModelToe model)
            {
                // Slot 4 holds the last reading of the cycle.
                _toeValues[4] = model.Toe;

                _stateMachine.Fire(Trigger.NextState);
            }
        }

        #endregion

        private void EnterCalculateAndSave()
        {
            // The result is the last black-adjust reading minus slot 4, e.g. 0.9 and 0.6 give 0.3;
            // the press hint is shown again for the press that leads to Done.
            this.Value = _m_C2_L - _toeValues[4];
            this.RunoutScene = ResourcePlayers.RunoutHtmlContainer.TurnEnum.ShowResult;
            ShowPressButton(true);

        }

        private void EnterDone()
        {
            // Puts the player back on the first scene before the queued NextState re-enters
            // TurnWheel45.
            this.RunoutVisible = true;
            this.RunoutScene = ResourcePlayers.RunoutHtmlContainer.TurnEnum.Turn45;
            _stateMachine.Fire(Trigger.NextState);

        }

        #endregion

        private void InitVar()
        {
            // Adds one NaN slot; Activate calls it five times after ClearVar to size the toe list.
            _toeValues.Add(double.NaN);
        }
        /// <summary>
        /// Resets every per-cycle value, including emptying the list, so InitVar must follow before
        /// any handler writes a slot.
        /// </summary>
        private void ClearVar()
        {
            _toeValues.Clear();
            PressButtonLeftVisible = false;
            PressButtonRightVisible = false;

            _measureSide = EcSide.Unknown;
            _conditionOk = false;
            _buttonId = -1;
            _m_C2_L = double.NaN;
            _differenceWhite = double.NaN;
            _differenceBlack = double.NaN;
            _goalValue = double.NaN;
        }

        #region IView Members

        /// <summary>
        /// Must run before the machine gets events: it binds the view to itself, loads the order,
        /// sizes the toe list, builds and subscribes a new EventControl, then fires Init.
        /// </summary>
        public void Activate()
        {
            this.DataContext = this;
            _orderDetail = DbHandler.Instance.CurrentOrderDetail;

            Global.HelpSystemService.SetBookmark(ItrackIIBookMark.RunOut);

            // Falls back to false when the first communication head is null.
            Simulator = Global.CommunicationHead[0]?.Simulator ?? false;

            CALVENIA.HomeBase.cs.Frame actFraim = DbHandler.Instance.GetCurrentFrame(false);
            if (actFraim != null && (actFraim.HorsiontalRef > DbHandler.NoValue))
            {
                MeasureMode = Global.MeasurementMode.After_Adjustement;
            }
            else
            {
                MeasureMode = Global.MeasurementMode.Before_Adjustement;
            }

            ClearVar();
            // Five slots, one per turn state.
            for (int i = 0; i < 5; i++)
            {
                InitVar();
            }

            _ec = new EventControl()
            {
                UseSmallScales = _orderDetail.UseScalesOnVehicle,
                ScalesIsReversed = _orderDetail.ScalesIsReverse
            };
            _ec.OnButton += Ec_OnButton;
            _ec.OnRequest += Ec_OnRequest;
            // Init is permitted only from Idle; from any other state it is logged as unhandled.
            _stateMachine.Fire(Trigger.Init);
        }

        /// <summary>
        /// Fires the payload as the Message trigger; an exception thrown during the transition is
        /// caught and written to the console, so it does not reach the EventControl.
        /// </summary>
        private void Ec_OnRequest(object sender, RequestModelBase e)
        {
            try
            {
                _stateMachine.Fire(_requestTrigger, e);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Something Went wrong in Ec_OnRequest");
            }
        }

        /// <summary>
        /// Same as Ec_OnRequest, for button events through the ButtonMessage trigger.
        /// </summary>
        private void Ec_OnButton(object sender, ButtonMessageModel e)
        {
            try
            {

                _stateMachine.Fire(_buttonTrigger, e);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Something Went wrong in Ec_OnButton");
            }
        }

        /// <summary>
        /// Shows or hides the hint for the measuring side only; while the side is Unknown nothing
        /// changes.
        /// </summary>
        private void ShowPressButton(bool show)
        {
            if (_measureSide == EcSide.Left)
            {
                PressButtonLeftVisible = show;
            }
            else if (_measureSide == EcSide.Right)
            {
                PressButtonRightVisible = show;
            }
        }

        /// <summary>
        /// Hides both hints, then switches to the main menu on the UI thread through the
        /// dispatcher.
        /// </summary>
        private void LeaveMenu()
        {
            PressButtonLeftVisible = false;
            PressButtonRightVisible = false;

            this.Dispatcher.Invoke(new Action(() => MenuBase.ActivateMenu(MenuBase.MenuEnum.Main)));

        }


        #endregion

        private void HomeTile_Click(object sender, EventArgs e)
        {
            LeaveMenu();
        }

        /// <summary>
        /// The two tiles differ only in the second argument passed to SimulateButtonPressed.
        /// </summary>
        private void OKTile_Click(object sender, EventArgs e)
        {
            _ec.SimulateButtonPressed(0, 0);
        }

        private void OKTile2_Click(object sender, EventArgs e)
        {
            _ec.SimulateButtonPressed(0, 1);
        }

        /// <summary>
        /// On hide, the machine goes back to Idle first, then the EventControl is unsubscribed and
        /// disposed so its events no longer drive the machine; Activate builds a new one next time.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue == false)
            {
                _stateMachine.Fire(Trigger.Idle);

                _ec.OnRequest -= Ec_OnRequest;
                _ec.OnButton -= Ec_OnButton;
                _ec.Dispose();
            }
        }
    }
}
