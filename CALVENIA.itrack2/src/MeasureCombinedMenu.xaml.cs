/*
 * Runs one combined-vehicle wheel measurement as a WPF control, driven by a Stateless state
 * machine that moves Idle → BeforeRoll → Roll → AfterRoll → Done and back to Idle. SetAxleList
 * stores the axle list and Activate wires a new EventControl, powers the heads on and fires Init.
 * Button events from EventControl become toe/camber/offset requests, and the replies walk each
 * side's head through the axle indices: down to index 0 before the roll, then back up after it.
 * During Roll, repeated distance readings drive the roll animation until the vehicle reaches its
 * target. Done powers off, runs the trailer calculations, writes axles, wheels and centre lines
 * through DbHandler, and returns to the main menu.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.HomeBase.cs;
using CALVENIA.itrack2.Extensions;
using CALVENIA.itrack2.Interfaces;
using CALVENIA.itrack2.MeasureControl;
using CALVENIA.itrack2.MeasureControl.RequestModels;
using CALVENIA.itrack2.Persistance;
using CALVENIA.Math;
using Stateless;
using VectorAxleList;
using CALVENIA.itrack2.ResourcePlayers; // for RollHtmlContainer.SceneEnum

namespace CALVENIA.itrack2
{
    /// <summary>
    /// Interaction logic for MeasureCombinedMenu.xaml
    /// </summary>
    public partial class MeasureCombinedMenu : UserControl, IView, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Replaced with a new instance on every Activate and disposed when the control is hidden,
        /// so handlers must not keep a reference across activations.
        /// </summary>
        public EventControl Ec { get; set; }
        public ScaleIndicatorType ScaleIndicator
        {
            get
            {
                // Read from Global on each access and never raises PropertyChanged, so a binding
                // only sees a new value when it re-reads the property.
                return Global.ScaleIndicator;
            }
        }

        #region Implementation of INotifyPropertyChanged
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Blank names are ignored; the setters below pass their names explicitly rather than
        /// relying on CallerMemberName.
        /// </summary>
        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region FSM state enum
        internal enum States
        {
            Idle = 0,
            AlignMeasureHeads = 1,
            Setup = 2,
            LevelTrailerBar = 3,
            TrailerBarOffset = 4,
            BeforeRoll = 5,
            Roll = 6,
            AfterRoll = 7,
            TrailerBarSetupAfter = 8,
            TrailerBarCamberAfter = 9,
            TrailerBarOffsetAfter = 10,
            Done = 11,

            Exit = -1
        }
        #endregion

        public object Translate
        {
            get
            {
                // Evaluated on each read, so it follows whatever LanguageService currently
                // exposes.
                return Global.LanguageService.Translate;
            }
        }

        #region Properties
        bool _steeringLockVisible = false;
        bool _Simulator = false;
        Global.MeasurementMode _MeasureMode = Global.MeasurementMode.Before_Adjustement;

        bool _PressButtonLeftVisible = false;
        bool _PressButtonRightVisible = false;
        bool _RollVisible = false;
        ResourcePlayers.RollHtmlContainer.SceneEnum _RollScene = ResourcePlayers.RollHtmlContainer.SceneEnum.None;
        string _Distance = "";
        bool _AxleListVisible = true;

        public bool SteeringLockVisible
        {
            get
            {
                return _steeringLockVisible;
            }

            set
            {
                _steeringLockVisible = value;
                OnPropertyChanged("SteeringLockVisible");
            }
        }

        public bool Simulator
        {
            get
            {
                return _Simulator;
            }

            set
            {
                _Simulator = value;
                OnPropertyChanged("Simulator");
            }
        }

        public Global.MeasurementMode MeasureMode
        {
            get
            {
                return _MeasureMode;
            }

            set
            {
                _MeasureMode = value;
                OnPropertyChanged("MeasureMode");
            }
        }

        public bool PressButtonLeftVisible
        {
            get
            {
                return _PressButtonLeftVisible;
            }

            set
            {
                _PressButtonLeftVisible = value;
                OnPropertyChanged("PressButtonLeftVisible");
            }
        }

        public bool PressButtonRightVisible
        {
            get
            {
                return _PressButtonRightVisible;
            }

            set
            {
                _PressButtonRightVisible = value;
                OnPropertyChanged("PressButtonRightVisible");
            }
        }

        public bool RollVisible
        {
            get
            {
                return _RollVisible;
            }

            set
            {
                _RollVisible = value;
                OnPropertyChanged("RollVisible");
            }
        }

        public ResourcePlayers.RollHtmlContainer.SceneEnum RollScene
        {
            get
            {
                return _RollScene;
            }

            set
            {
                _RollScene = value;
                OnPropertyChanged("RollScene");
            }
        }

        public string Distance
        {
            get
            {
                return _Distance;
            }

            set
            {
                _Distance = value;
                OnPropertyChanged("Distance");
            }
        }

        public bool AxleListVisible
        {
            get
            {
                return _AxleListVisible;
            }

            set
            {
                _AxleListVisible = value;
                OnPropertyChanged("AxleListVisible");
            }
        }
        #endregion

        #region state-machine helper properties
        /// <summary>
        /// Wheel diameter in millimetres; Activate overwrites this default from DbHandler.
        /// UpdateRoll uses it for the roll length and treats values below MIN_DIAMETER as no-roller
        /// mode.
        /// </summary>
        int _wheelDiameter = 1000;

        /// <summary>
        /// Zero-based axle index where each side's head currently sits; Axlelist methods take index
        /// + 1. Init starts both at the last axle, and hiding the control sets them to -1.
        /// </summary>
        int _currentLeftWheel = 0;
        int _currentRightWheel = 0;

        /// <summary>
        /// Number of axles that share axle 0's FrameCriteriaId, computed in SaveValues and used to
        /// split axles between frame 1 and frame 2.
        /// </summary>
        int _lastAxleFrame1 = 0;

        /// <summary>
        /// NaN until UpdateRoll receives the first valid distance in Roll; Init resets it so each
        /// run takes a fresh start point.
        /// </summary>
        double _startDistance = double.NaN;
        /// <summary>
        /// Passed to EventControl and MeasuredVehicleValues, and swaps the 0/1 side code sent by
        /// the OK tiles.
        /// </summary>
        bool _combinedVehicleScalesIsReverse = false;

        /// <summary>
        /// _rollStarted becomes true once the reading moves more than 0.15 from the start; _forward
        /// records the direction; _stop makes the Stop scene and buttons fire only once per
        /// approach to the target.
        /// </summary>
        bool _rollStarted = false;
        bool _stop = false;
        bool _forward = false;

        /// <summary>
        /// Read from DbHandler; picks which side's head is polled for distance in InitRoll and how
        /// the axle list is drawn.
        /// </summary>
        bool _rightSteer = false;

        /// <summary>
        /// Each becomes true when that side's head has measured its last axle in the current pass;
        /// both must be true before NextState fires.
        /// </summary>
        bool _leftSideDone = false;
        bool _rightSideDone = false;

        const int MIN_DIAMETER = 100;  // mm
        #endregion

        #region constructor
        public MeasureCombinedMenu()
        {
            InitializeComponent();

            // Queued firing means a Fire issued inside an entry action or internal transition,
            // such as NextState from EnterBeforeRoll, runs only after the current transition has
            // finished instead of re-entering the machine.
            _stateMachine = new StateMachine<States, Trigger>(States.Idle, FiringMode.Queued);

            // Stateless throws on an unhandled trigger by default; this handler only logs it, so a
            // stray button or message in the wrong state is dropped.
            _stateMachine.OnUnhandledTrigger((state, trigger) => PrintUnhandledTrigger(state, trigger));

            SetupStateMachine();
        }

        private void PrintUnhandledTrigger(States state, Trigger trigger)
        {
            Global.Logger.Debug("Unhandled trigger in MeasureCombinedMenu, state = " + state + ", trigger = " + trigger);
        }
        #endregion

        #region StateMachine
        private StateMachine<States, Trigger> _stateMachine;
        /// <summary>
        /// Parameterised forms of Message and ButtonMessage, so the request or button model reaches
        /// the handlers configured below.
        /// </summary>
        private StateMachine<States, Trigger>.TriggerWithParameters<CALVENIA.itrack2.MeasureControl.RequestModels.RequestModelBase> _requestTrigger;
        private StateMachine<States, Trigger>.TriggerWithParameters<CALVENIA.itrack2.MeasureControl.ButtonMessageModel> _buttonTrigger;
        public enum Trigger
        {
            Idle,
            Init,
            ButtonPressed,
            Message,
            ButtonMessage,
            Previous,
            NextState,
            OkPressed
        }

        private void SetupStateMachine()
        {
            // Must be created before Configure uses them in InternalTransition, PermitIf and
            // OnEntryFrom.
            _requestTrigger = _stateMachine.SetTriggerParameters<CALVENIA.itrack2.MeasureControl.RequestModels.RequestModelBase>(Trigger.Message);
            _buttonTrigger = _stateMachine.SetTriggerParameters<CALVENIA.itrack2.MeasureControl.ButtonMessageModel>(Trigger.ButtonMessage);

            // Re-entry on Idle lets hiding the control while already idle pass without an
            // unhandled-trigger log; Init, fired by Activate, is the only way out of Idle.
            _stateMachine.Configure(States.Idle)
                .PermitReentry(Trigger.Idle)
                .Permit(Trigger.Init, States.BeforeRoll)
                .OnEntry(() => EnterIdle())
                ;

            // Every state except Idle permits Idle, so hiding the control aborts a run from any
            // point. Button and message triggers are handled inside BeforeRoll without leaving it.
            _stateMachine.Configure(States.BeforeRoll)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.Roll)
                .OnEntry(() => InitBeforeRoll())
                .InternalTransition(_buttonTrigger, (message, t) => EnterBeforeRollButton(message))
                .InternalTransition(_requestTrigger, (message, t) => EnterBeforeRoll(message))
                ;

            // A button message during Roll moves to AfterRoll; ExitRoll stops the repeated
            // distance requests whether Roll ends by NextState, the button or Idle.
            _stateMachine.Configure(States.Roll)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.AfterRoll)
                .PermitIf(_buttonTrigger, States.AfterRoll)
                .OnEntry(() => InitRoll())
                .OnExit(() => ExitRoll())
                .InternalTransition(_requestTrigger, (message, t) => EnterRoll(message))
                ;

            // OnEntryFrom hands the button message that ended Roll to EnterAfterRollButton, so
            // that press also starts the first after-roll measurement.
            _stateMachine.Configure(States.AfterRoll)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.Done)
                .OnEntry(() => InitAfterRoll())
                .OnEntryFrom(_buttonTrigger, (message, t) => EnterAfterRollButton(message))
                .InternalTransition(_buttonTrigger, (message, t) => EnterAfterRollButton(message))
                .InternalTransition(_requestTrigger, (message, t) => EnterAfterRoll(message))
                ;

            // Both triggers lead back to Idle, where Init can start a new run.
            _stateMachine.Configure(States.Done)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.Idle)
                .OnEntry(() => InitDone())
                ;
        }

        private void EnterIdle()
        {
        }

        private void InitBeforeRoll()
        {
        }

        /// <summary>
        /// Asks the pressed side's head for a toe/camber/offset reading; the reply comes back
        /// through Ec_OnRequest as a Message trigger and is handled by EnterBeforeRoll.
        /// </summary>
        private void EnterBeforeRollButton(ButtonMessageModel message)
        {
            if (message is ButtonMessageModel mes)
            {
                Ec.Request(new RequestModelToeCamberOffset(mes.Side));
            }
        }

        /// <summary>
        /// Stores each before-roll reading and moves that side's head one axle down. The side comes
        /// from where SetMeasuredWheel saved the data, not from the request. With 3 axles a side
        /// starts at index 2: reading 1 moves the head from position 3 to 2 (index 1), reading 2
        /// from 2 to 1 (index 0), and reading 3 hides the head and marks the side done. That makes
        /// three readings per side.
        /// </summary>
        private void EnterBeforeRoll(RequestModelBase message)
        {
            if (message is RequestModelToeCamberOffset mes)
            {
                var res = _measuredVehicle.SetMeasuredWheel(mes, false);
                EcSide side = res.SaveSideIsLeft ? EcSide.Left : EcSide.Right;
                // A reading that replaced existing data is a re-measure of the same wheel, so the
                // head stays put.
                if (res.DataReplaced)
                    return;

                if (side == EcSide.Left)
                {
                    if (_currentLeftWheel == 0)
                    {
                        PressButtonLeftVisible = false;
                        Axlelist.Dispatcher.Invoke(() =>
                        {
                            Axlelist.HideLeftHead();
                        });
                        _leftSideDone = true;
                    }
                    else
                    {
                        Axlelist.Dispatcher.Invoke(() =>
                        {
                            Axlelist.MoveLeftHead(_currentLeftWheel + 1, _currentLeftWheel); //left wheel
                        });
                        _currentLeftWheel--;
                    }
                }
                else
                {
                    if (_currentRightWheel == 0)
                    {
                        PressButtonRightVisible = false;
                        Axlelist.Dispatcher.Invoke(() =>
                        {
                            Axlelist.HideRightHead();
                        });
                        _rightSideDone = true;
                    }
                    else
                    {
                        Axlelist.Dispatcher.Invoke(() =>
                        {
                            Axlelist.MoveRightHead(_currentRightWheel + 1, _currentRightWheel);
                        });
                        _currentRightWheel--;
                    }
                }

                if (AllWheelsDone())
                {
                    // Queued, so Roll is entered after this internal transition returns.
                    _stateMachine.Fire(Trigger.NextState);
                }

            }
        }

        /// <summary>
        /// Hides the axle list and starts repeated distance requests on the head opposite the
        /// steering side: Left for right-hand drive, Right otherwise. The before-roll handler has
        /// already hidden both press buttons, and UpdateRoll shows them again at the stop point.
        /// </summary>
        private void InitRoll()
        {
            AxleListVisible = false;
            RollScene = ResourcePlayers.RollHtmlContainer.SceneEnum.Roll;
            RollVisible = true;

            Ec.RepeatRequest(new CALVENIA.itrack2.MeasureControl.RequestModels.RequestModelDistance(_rightSteer ? EcSide.Left : EcSide.Right) { TargetValidation = false });
        }

        private void EnterRoll(RequestModelBase message)
        {
            // Only the front distance from CalculateDistance drives the roll display.
            if (message is RequestModelDistance mes)
            {
                (double frontDistance, double rearDistance) = _measuredVehicle.CalculateDistance(mes.FrontDistance, mes.RearDistance);

                UpdateRoll(frontDistance);
            }
        }

        private void ExitRoll()
        {
            Ec.AbortRepeat();
        }

        /// <summary>
        /// The counters are at 0 after BeforeRoll, so ShowAxlelistAfterRoll places both heads at
        /// list position 1.
        /// </summary>
        private void InitAfterRoll()
        {
            ShowAxlelistAfterRoll();
        }

        /// <summary>
        /// Handles presses both when entering AfterRoll from Roll and while in AfterRoll.
        /// </summary>
        private void EnterAfterRollButton(ButtonMessageModel message)
        {
            if (message is ButtonMessageModel mes)
            {
                Ec.Request(new RequestModelToeCamberOffset(mes.Side));
            }
        }

        /// <summary>
        /// Mirrors EnterBeforeRoll but counts upward. With 3 axles, readings at indices 0 and 1
        /// move the head to positions 2 and 3, and the reading at index 2 hides the head and marks
        /// the side done.
        /// </summary>
        private void EnterAfterRoll(RequestModelBase message)
        {
            if (message is RequestModelToeCamberOffset mes)
            {
                var res = _measuredVehicle.SetMeasuredWheel(mes, afterRoll: true);
                EcSide side = res.SaveSideIsLeft ? EcSide.Left : EcSide.Right;
                if (res.DataReplaced)
                    // don't move on to next
                    return;

                if (side == EcSide.Left)
                {
                    if (_currentLeftWheel < _axles.Count - 1)
                    {
                        Axlelist.Dispatcher.Invoke(() =>
                        {
                            Axlelist.MoveLeftHead(_currentLeftWheel + 1, _currentLeftWheel + 2); //left wheel
                        });
                        _currentLeftWheel++;
                    }
                    else
                    {
                        PressButtonLeftVisible = false;
                        Axlelist.Dispatcher.Invoke(() =>
                        {
                            Axlelist.HideLeftHead();
                        });
                        _leftSideDone = true;
                    }
                }
                else
                {
                    if (_currentRightWheel < _axles.Count - 1)
                    {
                        Axlelist.Dispatcher.Invoke(() =>
                        {
                            Axlelist.MoveRightHead(_currentRightWheel + 1, _currentRightWheel + 2);
                        });
                        _currentRightWheel++;
                    }
                    else //Move Right-head down
                    {
                        PressButtonRightVisible = false;
                        Axlelist.Dispatcher.Invoke(() =>
                        {
                            Axlelist.HideRightHead();
                        });
                        _rightSideDone = true;
                    }
                }

                if (AllWheelsDone())
                {
                    // Queued; Done's entry action then powers off, saves and leaves the menu.
                    _stateMachine.Fire(Trigger.NextState);
                }
            }
        }

        /// <summary>
        /// Exceptions from SaveValues are reported and swallowed, so the scene is still reset and
        /// the menu left even when saving fails.
        /// </summary>
        private void InitDone()
        {
            //Setup power down
            Ec.Request(new RequestModelPowerOff(EcSide.Both));

            try
            {
                SaveValues();
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine("Something Went wrong in SaveValues: " + ex.Message);
                this.Dispatcher.Invoke(() => MessageBox.Show(ex.Message));
            }

            RollScene = ResourcePlayers.RollHtmlContainer.SceneEnum.None;
            LeaveMenu();
        }
        #endregion

        #region IView functions
        /// <summary>
        /// Has to run before Activate: Init, SaveValues and Calculate all read _axles, and a null
        /// list fails at Init.
        /// </summary>
        public void SetAxleList(List<AxleCriteria> axleList)
        {
            Axlelist.Clear();
            _axles = axleList;

            _rightSteer = DbHandler.Instance.IsRightHandDrive();
            axleList.AddToITrackAxleList(_rightSteer, Axlelist);

            this.UpdateLayout();
        }

        /// <summary>
        /// Order matters: drive side and wheel diameter are read before Init, a new EventControl
        /// must exist before Init sets its scale options, and Init fires before the handlers are
        /// attached and before power-on and the Init trigger.
        /// </summary>
        public void Activate()
        {
            SteeringLockVisible = true;

            Simulator = Global.CommunicationHead[0]?.Simulator ?? false;

            _rightSteer = DbHandler.Instance.IsRightHandDrive();

            _wheelDiameter = DbHandler.Instance.GetWheelDiameter();

            CALVENIA.HomeBase.cs.Frame frame = DbHandler.Instance.GetCurrentFrame(false);
            // After-adjustment mode is chosen when the current frame already has a horizontal
            // reference above DbHandler.NoValue; this flag later decides whether Calculate writes
            // before or after data.
            if (frame != null && frame.HorsiontalRef > DbHandler.NoValue)
            {
                MeasureMode = CALVENIA.itrack2.Global.MeasurementMode.After_Adjustement;
            }
            else
            {
                MeasureMode = CALVENIA.itrack2.Global.MeasurementMode.Before_Adjustement;
            }

            Ec = new CALVENIA.itrack2.MeasureControl.EventControl();
            Init();

            Ec.OnButton += Ec_OnButton;
            Ec.OnRequest += Ec_OnRequest;

            Ec.SimSet(-2, 1);
            //Tell EC to powerup
            Ec.Request(new RequestModelPowerOn(EcSide.Both));

            _stateMachine.Fire(Trigger.Init);
        }

        /// <summary>
        /// Resets all per-run state: a new MeasuredVehicleValues sized to the axle count, both
        /// heads at the last index, done, roll and stop flags cleared, and the press buttons shown
        /// again.
        /// </summary>
        private void Init()
        {
            SetHeadToRearAxle();

            Ec.ScalesIsReversed = _combinedVehicleScalesIsReverse;
            Ec.UseSmallScales = false;

            _measuredVehicle = new CALVENIA.itrack2.Menus.MeasuredVehicleValues(_axles.Count(), _combinedVehicleScalesIsReverse);

            _leftSideDone = false;
            _rightSideDone = false;
            _rollStarted = false;
            _stop = false;
            _forward = false;


            PressButtonLeftVisible = true;
            PressButtonRightVisible = true;
            AxleListVisible = true;
            RollVisible = false;

            _currentLeftWheel = _axles.Count - 1;
            _currentRightWheel = _axles.Count - 1;

            _startDistance = double.NaN;
            Distance = "";
        }

        /// <summary>
        /// Forwards every EventControl reply as the Message trigger; exceptions thrown by state
        /// actions are logged to Trace and swallowed, so they never reach EventControl.
        /// </summary>
        private void Ec_OnRequest(object sender, RequestModelBase e)
        {
            try
            {
                _stateMachine.Fire(_requestTrigger, e);
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine("Something Went wrong in Ec_OnRequest: " + ex.Message);
            }
        }

        /// <summary>
        /// Same as Ec_OnRequest for button presses, via the ButtonMessage trigger.
        /// </summary>
        private void Ec_OnButton(object sender, ButtonMessageModel e)
        {
            try
            {
                _stateMachine.Fire(_buttonTrigger, e);
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine("Something Went wrong in Ec_OnButton: " + ex.Message);
            }
        }
        #endregion

        #region hepler functions
        /// <summary>
        /// Counts frame-1 axles as those whose FrameCriteriaId equals axle 0's, wherever they sit
        /// in the list. For ids [1,1,2,2,2], _lastAxleFrame1 is 2, frame 1 centre lines span
        /// indices 0–1 and frame 2 spans 1–4; index 1 is shared as the boundary.
        /// </summary>
        private void SaveValues()
        {
            _measuredVehicle.SortValuesByDistance();
            _calculations = new CALVENIA.itrack2.Menus.TrailerCalculations(_measuredVehicle);

            _lastAxleFrame1 = 0;

            int numFrames = _axles[0].FrameCriteriaId;
            foreach (var axle in _axles)
            {
                if (axle.FrameCriteriaId == numFrames)
                    _lastAxleFrame1++;
            }

            _calculations.CalculateCenterLinesFrame1(0, _lastAxleFrame1 - 1, 0);
            _calculations.CalculateCenterLinesFrame2(_lastAxleFrame1 - 1, _axles.Count - 1);

            // Writes after data when the mode is After_Adjustement and before data otherwise.
            Calculate(MeasureMode != Global.MeasurementMode.Before_Adjustement);
        }

        private List<AxleCriteria> _axles;
        private CALVENIA.itrack2.Menus.TrailerCalculations _calculations;
        private CALVENIA.itrack2.Menus.MeasuredVehicleValues _measuredVehicle;

        /// <summary>
        /// Reads existing axles and wheels for the first frame, recalculates each axle's wheels and
        /// axle values in axle order, then saves them frame by frame. A record with a positive id
        /// overwrites position i in its list and a new one is appended, so position i has to line
        /// up with axle i.
        /// </summary>
        private void Calculate(bool isAfter)
        {
            List<Wheel> leftWheelList = null;
            List<Wheel> rightWheelList = null;
            int i = 0;
            // frames[0] is read directly, so at least one criteria frame must exist.
            List<FrameCriteria> frames = DbHandler.Instance.GetCriteriaFrames();

            List<Axle> axleList = DbHandler.Instance.GetAxlesAndWheels(out leftWheelList, out rightWheelList, isAfter, frames[0].FrameNumber);
            // Null results from DbHandler become empty lists, so the loop below can append new
            // records.
            if (axleList == null)
                axleList = new List<Axle>();

            if (leftWheelList == null)
                leftWheelList = new List<Wheel>();

            if (rightWheelList == null)
                rightWheelList = new List<Wheel>();

            foreach (var axle in _axles)
            {
                Wheel leftWheel = leftWheelList.GetWheel(i);
                Wheel rightWheel = rightWheelList.GetWheel(i);
                Axle axl = axleList.GetAxle(i, axle);

                _calculations.CalculateLeftWheel(leftWheel, i, _lastAxleFrame1 - 1);
                if (leftWheel.WheelId > 0)
                    leftWheelList[i] = leftWheel;
                else
                    leftWheelList.Add(leftWheel);

                _calculations.CalculateRightWheel(rightWheel, i, _lastAxleFrame1 - 1);
                if (rightWheel.WheelId > 0)
                    rightWheelList[i] = rightWheel;
                else
                    rightWheelList.Add(rightWheel);

                _calculations.CalculateAxleAndWheels(axl, leftWheel, rightWheel, DbHandler.Instance.CurrentOrderDetail.SinglesidedSteerbox, DbHandler.Instance.IsRightHandDrive());
                if (axl.AxleId > 0)
                    axleList[i] = axl;
                else
                    axleList.Add(axl);

                i++;
            }

            // Save
            List<Axle> newList = new List<Axle>();
            // Runs on across frames, so each frame's saved axles take the next left/right wheel
            // pair in order. With two frame-1 axles, frame 2 starts at wheel index 2.
            int wheelCount = 0;
            foreach (var frame in frames)
            {
                double parallelism = 0;
                List<Axle> frameList = null;
                frameList = _calculations.CalculateFrame(frame, axleList, _lastAxleFrame1 - 1, out parallelism);

                newList.Clear();
                // Wheels are saved against the ids returned here, which is why SaveAxles' result
                // is used rather than frameList.
                newList = DbHandler.Instance.SaveAxles(frameList, isAfter, frame.FrameNumber);

                foreach (var axl in newList)
                {
                    DbHandler.Instance.SaveWheels(axl.AxleId, leftWheelList[wheelCount], rightWheelList[wheelCount]);
                    wheelCount++;
                }

                // Frame 1 gets its own centre line; any other frame number gets frame 2's.
                if (frame.FrameNumber == 1)
                    DbHandler.Instance.SaveCenterLine(frame.FrameNumber, _calculations.CenterLineAfterRollFrame1);
                else
                    DbHandler.Instance.SaveCenterLine(frame.FrameNumber, _calculations.CenterLineAfterRollFrame2);

                // Set to the frame-1 line on every pass, so the global ends up holding frame 1's
                // line whatever the frame order.
                Global.CenterLine = _calculations.CenterLineAfterRollFrame1;

                //Save parallelism
                if (!double.IsNaN(parallelism))
                {
                    DbHandler.Instance.SaveParallelism(frame.FrameNumber, isAfter, parallelism);
                }
            }

            _calculations.PrintDebugToFile("MeasureCombined.csv");

            // Save dummy data after to avoid null at later chances
            if (!isAfter)
            {
                IEnumerable<Axle> afterDataList = DbHandler.Instance.GetAxles(true, frames[0].FrameNumber);

                if (afterDataList == null || !afterDataList.Any())
                {
                    List<Axle> dummyAxleList = new List<Axle>();
                    leftWheelList.Clear();
                    rightWheelList.Clear();

                    // Setup dummy measurements
                    foreach (var axle in _axles)
                    {
                        Wheel lWheel = new Wheel();
                        Wheel rWheel = new Wheel();

                        DbHandler.Instance.NoMeasureWheel(ref lWheel);
                        DbHandler.Instance.NoMeasureWheel(ref rWheel);

                        leftWheelList.Add(lWheel);
                        rightWheelList.Add(rWheel);

                        Axle axl = new Axle();
                        DbHandler.Instance.NoMeasureAxle(ref axl);
                        axl.AxleNumber = axle.AxleNumber;
                        axl.AxleType = axle.AxleType;
                        axl.Driven = axle.Driven;

                        dummyAxleList.Add(axl);
                        i++;
                    }

                    // Save dummy measurements
                    wheelCount = 0;

                    // Frames numbered other than 1 or 2 get an empty list here.
                    foreach (var frame in frames)
                    {
                        List<Axle> frameList = new List<Axle>();

                        if (frame.FrameNumber == 1)
                        {
                            for (int count = 0; count < _lastAxleFrame1; count++)
                            {
                                frameList.Add(dummyAxleList[count]);
                            }
                        }

                        if (frame.FrameNumber == 2)
                        {
                            for (int count = _lastAxleFrame1; count < dummyAxleList.Count; count++)
                            {
                                frameList.Add(dummyAxleList[count]);
                            }
                        }


                        newList.Clear();
                        newList = DbHandler.Instance.SaveAxles(frameList, true, frame.FrameNumber);

                        foreach (var axl in newList)
                        {
                            DbHandler.Instance.SaveWheels(axl.AxleId, leftWheelList[wheelCount], rightWheelList[wheelCount]);
                            wheelCount++;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the axle list, since it was hidden during the roll, and places each head one
        /// past its zero-based counter. Clearing the done flags lets the after-roll pass start.
        /// </summary>
        private void ShowAxlelistAfterRoll()
        {
            RollVisible = false;
            Distance = "";

            // Dispatcher.Invoke blocks until the list has been rebuilt on the UI thread, so the
            // visibility and button changes below come after it.
            Axlelist.Dispatcher.Invoke(() =>
            {
                Axlelist.Clear();
                _axles.AddToITrackAxleList(_rightSteer, Axlelist);
                Axlelist.ShowLeftHead(_currentLeftWheel + 1);
                Axlelist.ShowRightHead(_currentRightWheel + 1);
                this.UpdateLayout();
            });
            AxleListVisible = true;

            PressButtonLeftVisible = true;
            PressButtonRightVisible = true;

            _leftSideDone = false;
            _rightSideDone = false;
        }

        /// <summary>
        /// Calls follow a fixed order: a NaN reading shows "---" and is ignored, the first valid
        /// reading becomes the start, and no progress is shown until the reading has moved more
        /// than 0.15 from the start. A falling reading means forward, a rising one means backward.
        /// Below MIN_DIAMETER the direction is not tracked and only the distance moved is shown.
        /// </summary>
        private void UpdateRoll(double distance)
        {
            if (double.IsNaN(distance))
            {
                Distance = "---";
                return;
            }

            if (double.IsNaN(_startDistance))
            {
                _startDistance = distance;
                return;
            }

            if (!_rollStarted)
            {
                // In no-roller mode any movement beyond 0.15 starts the roll and _forward stays
                // false.
                if (_wheelDiameter < MIN_DIAMETER && System.Math.Abs(_startDistance - distance) > 0.15)
                {
                    _rollStarted = true;
                    RollScene = ResourcePlayers.RollHtmlContainer.SceneEnum.Distance;
                }
                else if ((_startDistance - distance) > 0.15)
                {
                    _rollStarted = true;
                    _forward = true;
                    RollScene = ResourcePlayers.RollHtmlContainer.SceneEnum.Forward;
                }
                else if ((distance - _startDistance) > 0.15)
                {
                    _rollStarted = true;
                    _forward = false;
                    RollScene = ResourcePlayers.RollHtmlContainer.SceneEnum.Backward;
                }

                return;
            }

            if (!(_wheelDiameter < MIN_DIAMETER))
            {

                // Half the wheel circumference in metres; a 1000 mm wheel gives π·1000/2000 =
                // 1.571.
                double rollLength = (_wheelDiameter * System.Math.PI) / (2.0 * 1000.0);

                // Forward rolling makes the reading fall and backward rolling makes it rise, so
                // the target lies rollLength below or above the start. For a start of 3.000 m and rollLength
                // 1.571: forward target 1.429, backward target 4.571.
                double targetDistance = _startDistance + (_forward ? -rollLength : rollLength);

                double realDistance = distance - targetDistance;

                // The sign is flipped for backward rolls so the shown value means distance still
                // to go. Forward, target 1.429, reading 2.000: 0.571 remains. Backward, target
                // 4.571, reading 4.000: raw −0.571, shown 0.571.
                Distance = Lenght.Format(_forward ? realDistance : -realDistance, Global.HomeBaseConfiguration.UnitLenght, 2);

                double diff = 0.1;

                // Within 0.1 of the target the Stop scene and both press buttons appear once.
                // Beyond 0.11 on either side the direction scene comes back and _stop clears.
                // Between 0.1 and 0.11 nothing changes, so the scene does not flicker at the edge.
                if (System.Math.Abs(realDistance) < diff)
                {
                    if (!_stop)
                    {
                        _stop = true;
                        RollScene = ResourcePlayers.RollHtmlContainer.SceneEnum.Stop;
                        PressButtonRightVisible = (true);
                        PressButtonLeftVisible = (true);
                    }
                }
                if (realDistance < -(diff + 0.01))
                {
                    _stop = false;
                    RollScene = ResourcePlayers.RollHtmlContainer.SceneEnum.Backward;
                }
                if (realDistance > diff + 0.01)
                {
                    _stop = false;
                    RollScene = ResourcePlayers.RollHtmlContainer.SceneEnum.Forward;
                }
            }
            else
            { //No roller
                // Shows only the absolute distance moved from the start; no target or stop point
                // applies.
                Distance = Lenght.Format(System.Math.Abs(distance - _startDistance), Global.HomeBaseConfiguration.UnitLenght, 2);
            }
        }

        private bool AllWheelsDone()
        {
            return _leftSideDone && _rightSideDone;
        }

        private void SetHeadToRearAxle()
        {
            // Positions are one-based, so passing the axle count puts each head on the last axle,
            // matching Init's counters of Count − 1.
            this.Dispatcher.Invoke(new Action(() =>
            {
                Axlelist.ShowLeftHead(_axles.Count);
                Axlelist.ShowRightHead(_axles.Count);
            }));
        }
        #endregion

        #region UserControl Event
        /// <summary>
        /// Sends a simulated press for the left head at its current axle; the side code is 0
        /// normally and 1 when the scales are reversed.
        /// </summary>
        private void OKTile_Click(object sender, EventArgs e)
        {
            if (_combinedVehicleScalesIsReverse)
            {
                Ec.SimulateButtonPressed(_currentLeftWheel, 1);//left-wheel side, left
            }
            else
            {
                Ec.SimulateButtonPressed(_currentLeftWheel, 0);//side, left
            }

        }

        /// <summary>
        /// Right-head counterpart of OKTile_Click, with the side codes swapped the other way.
        /// </summary>
        private void OKTile2_Click(object sender, EventArgs e)
        {
            if (_combinedVehicleScalesIsReverse)
            {
                Ec.SimulateButtonPressed(_currentRightWheel, 0); //side, right
            }
            else
            {
                Ec.SimulateButtonPressed(_currentRightWheel, 1);//side, right
            }

        }

        private void HomeTile_Click(object sender, EventArgs e)
        {
            LeaveMenu();
        }

        private void LeaveMenu()
        {
            // Runs on the control's dispatcher so it works when called from a state-machine
            // action.
            this.Dispatcher.Invoke(() => MenuBase.ActivateMenu(MenuBase.MenuEnum.Main));
        }

        /// <summary>
        /// Runs only when the control is hidden: Idle aborts any run (Roll's exit stops distance
        /// polling), the handlers come off the old EventControl before it is disposed, and the
        /// counters go to -1. Becoming visible does nothing here; Activate starts the next run.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue == false)
            {
                _stateMachine.Fire(Trigger.Idle);
                Ec.OnRequest -= Ec_OnRequest;
                Ec.OnButton -= Ec_OnButton;
                Ec.Dispose();
                SteeringLockVisible = false;
                _currentLeftWheel = -1;
                _currentRightWheel = -1;

                RollScene = ResourcePlayers.RollHtmlContainer.SceneEnum.None;
            }
        }
        #endregion

    }

}
