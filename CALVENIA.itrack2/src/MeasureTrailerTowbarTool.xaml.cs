/*
 * Guides a trailer tow-bar-tool measurement with a Stateless state machine that moves from Idle
 * through BeforeRoll, Roll and AfterRoll to Done as EventControl raises button and request events.
 * Activate loads the vehicle type and axle criteria from DbHandler, builds the axle list and
 * MeasuredVehicleValues, wires the Ec events and fires Init. Each button press becomes a
 * toe/camber/offset request, and each reply stores a wheel reading and steps that side's head
 * along the axle list: upward from position 0 before rolling, and back down to 0 afterwards.
 * During Roll a repeated distance request drives the roll prompts until a button press ends
 * rolling. On Done the readings are sorted, run through TrailerCalculations and saved per frame,
 * and the control then returns to the main menu.
 */
using HelixToolkit.Wpf;
using CALVENIA.HomeBase.cs;
using CALVENIA.itrack2.Extensions;
using CALVENIA.itrack2.Interfaces;
using CALVENIA.itrack2.MeasureControl;
using CALVENIA.itrack2.MeasureControl.RequestModels;
using CALVENIA.itrack2.Menus;
using CALVENIA.itrack2.Persistance;
using CALVENIA.itrack2.ResourcePlayers;
using CALVENIA.Math;
using CALVENIA.Metadata;
using CALVENIA.Utilities;
using CALVENIA.WPFUtilities;
using Stateless;
using Stateless.Graph;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Trace = System.Diagnostics.Trace;
using AxleCriteriaEnumerableExtensions = CALVENIA.itrack2.Extensions.AxleCriteriaEnumerableExtensions;

namespace CALVENIA.itrack2
{
    /// <summary>
    /// Interaction logic for MeasureTrailerTowbarTool.xaml
    /// </summary>
    public partial class MeasureTrailerTowbarTool : UserControl, IView, INotifyPropertyChanged
    {
        #region StateMachine
        /// <summary>
        /// The machine starts in Idle. Input reaches it through Fire calls in Activate, in the Ec
        /// handlers, in the entry handlers and in the visibility handler.
        /// </summary>
        private StateMachine<States, Trigger> _stateMachine;
        /// <summary>
        /// Typed form of Trigger.Message that carries the reply model raised by Ec.OnRequest.
        /// SetupStateMachine creates it before any Configure call uses it.
        /// </summary>
        private StateMachine<States, Trigger>.TriggerWithParameters<RequestModelBase> _requestTrigger;
        /// <summary>
        /// Typed form of Trigger.ButtonMessage that carries the press raised by Ec.OnButton.
        /// </summary>
        private StateMachine<States, Trigger>.TriggerWithParameters<ButtonMessageModel> _buttonTrigger;

        /// <summary>
        /// SetupStateMachine configures only Idle, BeforeRoll, Roll, AfterRoll and Done, and the
        /// shown transitions enter no other value.
        /// </summary>
        internal enum States
        {
            Idle,
            AlignMeasureHeads,             // PressButton
            Setup,                         // OK
            LevelTrailerBar,               // OK
            TrailerBarOffset,              // PressButton
            BeforeRoll,
            Roll,
            AfterRoll,
            TrailerBarSetupAfter,          // OK
            TrailerBarCamberAfter,         // OK
            TrailerBarOffsetAfter,         // PressButton
            Done = 11,
            Exit = -1
        }

        /// <summary>
        /// SetupStateMachine gives Message and ButtonMessage parameter types; every other trigger
        /// is fired without arguments.
        /// </summary>
        public enum Trigger
        {
            Idle,
            Init,
            ButtonPressed,
            Message,
            ButtonMessage,
            Previous,
            NextState,
            OkPressed,
        }
        #endregion

        /// <summary>
        /// When the wheel diameter is below this, UpdateRoll skips the forward/backward decision
        /// and the target-distance prompts and shows only the distance moved.
        /// </summary>
        private const int MIN_DIAMETER = 100;
        /// <summary>
        /// Holds the frame 1 criteria, with frame 2 appended for vehicle type 2. Its Count sets how
        /// far each head walks, and there are Count + 1 measuring positions.
        /// </summary>
        private List<AxleCriteria> _axles;
        private OrderDetail _orderDetail;
        private TrailerCalculations _calculations;
        /// <summary>
        /// Holds the per-wheel readings and distances for the whole run. Init creates it again on
        /// every Activate.
        /// </summary>
        private MeasuredVehicleValues _measuredVehicle;
        public EventControl Ec { get; set; }

        /// <summary>
        /// Activate replaces this default with the diameter from DbHandler. UpdateRoll compares it
        /// with MIN_DIAMETER and uses it for the roll length.
        /// </summary>
        private int _wheelDiameter = 1000;
        /// <summary>
        /// Zero-based head position, where 0 is the tow bar tool slot and n is axle n. The axle
        /// list itself is addressed as position + 1, so position 0 is shown at head 1.
        /// </summary>
        private int _currentLeftWheel = 0;
        private int _currentRightWheel = 0;
        /// <summary>
        /// Counts the axles that share the first axle's FrameCriteriaId. SaveValues computes it,
        /// and it splits frame 1 from frame 2 in the calculations and saves.
        /// </summary>
        private int _lastAxleFrame1 = 0;
        private int _noOfAxles = 0;
        private int _toolIndex = 0;
        private int _vehicleType = 0;
        /// <summary>
        /// Stays NaN until the first valid distance reading during Roll; Init resets it.
        /// </summary>
        private double _startDistance = double.NaN;
        private bool _rollStarted = false;
        /// <summary>
        /// Latches the Stop scene so it is set only once per approach to the target.
        /// </summary>
        private bool _stop = false;
        /// <summary>
        /// Set when the first movement reduced the distance. It selects the sign of the roll target
        /// and of the displayed remainder.
        /// </summary>
        private bool _forward = false;
        private bool _leftSideDone = false;
        private bool _rightSideDone = false;
        /// <summary>
        /// Records the side of the most recent before-roll reading; InitRoll asks that side's head
        /// for the distance.
        /// </summary>
        private EcSide _lastMeasuredSide = EcSide.Unknown;

        public ScaleIndicatorType ScaleIndicator { get => Global.ScaleIndicator; }

        /// <summary>
        /// Builds and configures only the state machine. Measurement data and Ec do not exist until
        /// Activate runs.
        /// </summary>
        public MeasureTrailerTowbarTool()
        {
            InitializeComponent();

            // --- Statemachine ---
            _stateMachine = new StateMachine<States, Trigger>(States.Idle);
            // Replacing the unhandled-trigger action means a trigger with no permitted transition
            // is logged at debug level instead of throwing from Fire.
            _stateMachine.OnUnhandledTrigger((state, trigger) => PrintUnhandledTrigger(state, trigger));
            
            SetupStateMachine();
        }

        private void PrintUnhandledTrigger(States state, Trigger trigger)
        {
            var str = $"Unhandled trigger in {nameof(MeasureTrailerTowbarTool)}, state = {state.ToString()}, trigger = {trigger.ToString()}";
            Global.Logger.Debug(str);
        }

        private void SetupStateMachine()
        {
            // The typed triggers must exist before the Configure calls below use them in
            // InternalTransition, PermitIf and OnEntryFrom.
            _requestTrigger = _stateMachine.SetTriggerParameters<RequestModelBase>(Trigger.Message);
            _buttonTrigger = _stateMachine.SetTriggerParameters<ButtonMessageModel>(Trigger.ButtonMessage);

            // Init leaves Idle only for vehicle type 2 or 3, and both go to BeforeRoll. Idle
            // re-enters itself on the Idle trigger, so every configured state accepts Idle.
            _stateMachine.Configure(States.Idle)
                .PermitReentry(Trigger.Idle)
                .PermitIf(Trigger.Init, States.BeforeRoll, () => _vehicleType == 2)                  // Wheeltrack
                .PermitIf(Trigger.Init, States.BeforeRoll, () => _vehicleType == 3)                  // Semitrailer
                .OnEntry(() => EnterIdle());

            // In BeforeRoll a button press becomes a measurement request, and the reply is handled
            // without leaving the state. EnterBeforeRoll fires NextState once both sides are done.
            _stateMachine.Configure(States.BeforeRoll)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.Roll)
                .OnEntry(() => InitBeforeRoll())

                .InternalTransition<ButtonMessageModel>(_buttonTrigger, (message, t) => EnterBeforeRollButton(message))
                .InternalTransition(_requestTrigger, (message, t) => EnterBeforeRoll(message));

            // Either a button press or NextState ends rolling. Leaving Roll by either path runs
            // ExitRoll, which stops the repeated distance request.
            _stateMachine.Configure(States.Roll)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.AfterRoll)
                .PermitIf(_buttonTrigger, States.AfterRoll)
                .OnEntry(() => InitRoll())
                .OnExit(() => ExitRoll())

                .InternalTransition(_requestTrigger, (message, t) => EnterRoll(message));

            // When AfterRoll is entered by a button press, InitAfterRoll runs and that same press
            // is also forwarded as a measurement request. The press that ends rolling therefore
            // also asks for the first after-roll reading.
            _stateMachine.Configure(States.AfterRoll)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.Done)
                .OnEntry(() => InitAfterRoll())

                .OnEntryFrom(_buttonTrigger, (message, t) => EnterAfterRollButton(message))
                .InternalTransition(_buttonTrigger, (message, t) => EnterAfterRollButton(message))
                .InternalTransition(_requestTrigger, (message, t) => EnterAfterRoll(message));

            // Done saves the results and leaves the menu on entry; NextState or Idle then returns
            // the machine to Idle.
            _stateMachine.Configure(States.Done)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.Idle)
                .OnEntry(() => InitDone());
        }

        /// <summary>
        /// Writes the destination, source, reentry flag and trigger of a transition to the console,
        /// and notes separately when the current state differs from the destination.
        /// </summary>
        private void OnEachStateTransition(StateMachine<States, Trigger>.Transition transition)
        {
            Console.WriteLine("--------------------------- new transition ---------------------------");
            if (_stateMachine.State.Equals(transition.Destination))
            {
                Console.WriteLine("StateMachine.OnStateChange -> Transition Destination/Current State: " + transition.Destination.ToString());
            }
            else
            {
                Console.WriteLine("StateMachine.OnStateChange -> Current State: " + _stateMachine.State.ToString());
                Console.WriteLine("StateMachine.OnStateChange -> Transition Destination: " + transition.Destination.ToString());
            }
            Console.WriteLine("StateMachine.OnStateChange -> Transition Source: " + transition.Source.ToString());
            Console.WriteLine("StateMachine.OnStateChange -> Transition IsReentry: " + transition.IsReentry.ToString());
            Console.WriteLine("StateMachine.OnStateChange -> Transition Trigger: " + transition.Trigger.ToString());
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// An empty or whitespace name raises nothing. The setters below pass their own property
        /// name through CallerMemberName.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


        #region properties
        public object Translate { get => Global.LanguageService.Translate; }
        /// <summary>
        /// Reads the simulator flag of the first communication head only.
        /// </summary>
        public bool Simulator { get => Global.CommunicationHead[0].Simulator; }

        private Global.MeasurementMode _MeasureMode;
        /// <summary>
        /// Activate sets this from the current frame: After_Adjustement once a horizontal reference
        /// is stored, otherwise Before_Adjustement. SaveValues turns it into Calculate's isAfter
        /// flag.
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
        /// This setter, like the others in this region, raises PropertyChanged on every assignment,
        /// even when the value does not change.
        /// </summary>
        private bool _PressButtonLeftVisible = false;
        public bool PressButtonLeftVisible
        {
            get => _PressButtonLeftVisible;
            set
            {
                _PressButtonLeftVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The left head's scene comes from GetPressButtonScene: TrailerTowbarTool at position 0
        /// and WheelAdapter at any other position.
        /// </summary>
        private PressButtonHtmlContainer.SceneType _PressButtonLeftScene = PressButtonHtmlContainer.SceneType.TrailerTowbarTool;
        public PressButtonHtmlContainer.SceneType PressButtonLeftScene
        {
            get => _PressButtonLeftScene;
            set
            {
                _PressButtonLeftScene = value;
                OnPropertyChanged();
            }
        }

        private bool _PressButtonRightVisible = false;
        public bool PressButtonRightVisible
        {
            get => _PressButtonRightVisible;
            set
            {
                _PressButtonRightVisible = value;
                OnPropertyChanged();
            }
        }
        private PressButtonHtmlContainer.SceneType _PressButtonRightScene = PressButtonHtmlContainer.SceneType.TrailerTowbarTool;
        public PressButtonHtmlContainer.SceneType PressButtonRightScene
        {
            get => _PressButtonRightScene;
            set
            {
                _PressButtonRightScene = value;
                OnPropertyChanged();
            }
        }

        private bool _RollVisible = false;
        public bool RollVisible
        {
            get => _RollVisible;
            set
            {
                _RollVisible = value;
                OnPropertyChanged();
            }
        }

        private RollHtmlContainer.SceneEnum _RollScene = RollHtmlContainer.SceneEnum.Roll;
        public RollHtmlContainer.SceneEnum RollScene
        {
            get => _RollScene;
            set
            {
                _RollScene = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// UpdateRoll formats this text: "---" for a NaN reading, otherwise a length with two
        /// decimals. ShowAxlelistAfterRoll clears it.
        /// </summary>
        private string _Distance;
        public string Distance
        {
            get => _Distance;
            set
            {
                _Distance = value;
                OnPropertyChanged();
            }
        }

        private bool _AxlesVisible = false;
        public bool AxlesVisible
        {
            get => _AxlesVisible;
            set
            {
                _AxlesVisible = value;
                OnPropertyChanged();
            }
        }

        #region OKButton
        /// <summary>
        /// Init shows OK for vehicle type 2. The BeforeRoll entry and InitDone hide it again.
        /// </summary>
        private bool _ShowOKButton = false;
        public bool ShowOKButton
        {
            get => _ShowOKButton;
            set
            {
                _ShowOKButton = value;
                OnPropertyChanged();
            }
        }
        #endregion OKButton

        #endregion properties

        // ----------------- States entry points -----------------

        private void EnterIdle()
        {
            
        }

        /// <summary>
        /// Runs when BeforeRoll is entered, which is after Init. Every vehicle type that reaches
        /// this state therefore ends up with both press buttons and the axle list visible and OK
        /// hidden.
        /// </summary>
        private void InitBeforeRoll()
        {
            AxlesVisible = true;
            PressButtonLeftVisible = true;
            PressButtonRightVisible = true;
            ShowOKButton = false;
        }

        /// <summary>
        /// The type test only rejects a null message; the request goes to the side reported in the
        /// press.
        /// </summary>
        private void EnterBeforeRollButton(ButtonMessageModel message)
        {
            if (message is ButtonMessageModel buttonMessage)
            {
                Ec.Request(new RequestModelToeCamberOffset(buttonMessage.Side));
            }
        }

        /// <summary>
        /// Replies of any other request type are ignored. SetMeasuredWheel with false stores a
        /// before-roll reading and returns the saved side and a DataReplaced flag.
        /// </summary>
        private void EnterBeforeRoll(RequestModelBase message)
        {
            if (message is RequestModelToeCamberOffset offset)
            {
                var r = _measuredVehicle.SetMeasuredWheel(offset, false);
                var side = r.SaveSideIsLeft ? EcSide.Left : EcSide.Right;
                // InitRoll uses this side, so the distance is read from the side measured last.
                _lastMeasuredSide = side;

                // A DataReplaced result leaves the head where it is and skips the completion
                // check.
                if (r.DataReplaced)
                {
                    // Nothing, stay in this state
                    return;
                }
                else if (side == EcSide.Left)
                {
                    // Move the head forward
                    if (_currentLeftWheel < _axles.Count)
                    {
                        // Dispatcher.Invoke runs the axle-list change on the control's dispatcher
                        // thread and waits for it to finish.
                        MainGrid.Dispatcher.Invoke(() =>
                        {
                            Axlelist.MoveLeftHead(_currentLeftWheel + 1, _currentLeftWheel + 2);
                        });

                        // Example with two axles: at position 0 the head moves from 1 to 2, at 1
                        // it moves from 2 to 3, and at 2 the test fails and the side finishes.
                        // That gives three readings per side.
                        _currentLeftWheel++;
                        // The position is at least 1 here, so after the first reading the scene
                        // switches to WheelAdapter.
                        PressButtonLeftScene = GetPressButtonScene(_currentLeftWheel);
                    }
                    else
                    {
                        // The last position on this side has been measured, so its button and head
                        // are hidden and the side is marked done.
                        PressButtonLeftVisible = false;

                        MainGrid.Dispatcher.Invoke(() =>
                        {
                            Axlelist.HideLeftHead();
                        });

                        _leftSideDone = true;
                    }
                }
                else
                {
                    // Move the head forward
                    if (_currentRightWheel < _axles.Count)
                    {
                        MainGrid.Dispatcher.Invoke(() =>
                        {
                            Axlelist.MoveRightHead(_currentRightWheel + 1, _currentRightWheel + 2);
                        });

                        _currentRightWheel++;
                        PressButtonRightScene = GetPressButtonScene(_currentRightWheel);
                    }
                    else
                    {
                        PressButtonRightVisible = false;

                        MainGrid.Dispatcher.Invoke(() =>
                        {
                            Axlelist.HideRightHead();
                        });

                        _rightSideDone = true;
                    }
                }

                // Both sides must finish, in either order, before the machine moves on to Roll.
                if (AllWheelsDone())
                {
                    _stateMachine.Fire(Trigger.NextState);
                }
            }
        }

        /// <summary>
        /// Hides the axle list, shows the roll prompt and starts a repeated distance request on the
        /// last measured side, with target validation turned off.
        /// </summary>
        private void InitRoll()
        {
            AxlesVisible = false;
            RollScene = RollHtmlContainer.SceneEnum.Roll;
            RollVisible = true;
            Ec.RepeatRequest(new RequestModelDistance(_lastMeasuredSide) { TargetValidation = false });
        }

        /// <summary>
        /// Only the front distance drives the prompts; the rear value is not used.
        /// </summary>
        private void EnterRoll(RequestModelBase message)
        {
            if (message is RequestModelDistance distance)
            {
                var (front, rear) = _measuredVehicle.CalculateDistance(distance.FrontDistance, distance.RearDistance);
                UpdateRoll(front);
            }
        }

        /// <summary>
        /// Stops the repeated distance request that InitRoll started, whichever trigger leaves
        /// Roll.
        /// </summary>
        private void ExitRoll()
        {
            Ec.AbortRepeat();
        }

        /// <summary>
        /// Rebuilds the axle list and puts both heads on the last position so that measuring runs
        /// backward.
        /// </summary>
        private void InitAfterRoll()
        {
            ShowAxlelistAfterRoll();
        }

        private void EnterAfterRollButton(ButtonMessageModel message)
        {
            if (message is ButtonMessageModel buttonMessage)
            {
                Ec.Request(new RequestModelToeCamberOffset(buttonMessage.Side));
            }
        }

        /// <summary>
        /// Mirrors EnterBeforeRoll but stores after-roll readings, and each reply moves the head
        /// down one position. With two axles: at position 2 the head moves from 3 to 2, at 1 it
        /// moves from 2 to 1, and at 0 the head is hidden and the side is done.
        /// </summary>
        private void EnterAfterRoll(RequestModelBase message)
        {
            if (message is RequestModelToeCamberOffset offset)
            {
                var r = _measuredVehicle.SetMeasuredWheel(offset, true);
                var side = r.SaveSideIsLeft ? EcSide.Left : EcSide.Right;

                if (r.DataReplaced)
                {
                    // Nothing, stay in this state
                    return;
                }
                else if (side == EcSide.Left)
                {
                    // Position 0 is the tow bar tool, which is the last reading of this pass.
                    if (_currentLeftWheel == 0)
                    {
                        PressButtonLeftVisible = false;

                        MainGrid.Dispatcher.Invoke(() =>
                        {
                            Axlelist.HideLeftHead();
                        });

                        _leftSideDone = true;
                    }
                    else
                    {
                        MainGrid.Dispatcher.Invoke(() =>
                        {
                            Axlelist.MoveLeftHead(_currentLeftWheel + 1, _currentLeftWheel);
                        });

                        _currentLeftWheel--;
                        // When the head reaches position 0, the scene returns to
                        // TrailerTowbarTool.
                        PressButtonLeftScene = GetPressButtonScene(_currentLeftWheel);
                    }
                }
                else
                {
                    if (_currentRightWheel == 0)
                    {
                        PressButtonRightVisible = false;

                        MainGrid.Dispatcher.Invoke(() =>
                        {
                            Axlelist.HideRightHead();
                        });

                        _rightSideDone = true;
                    }
                    else
                    {
                        MainGrid.Dispatcher.Invoke(() =>
                        {
                            Axlelist.MoveRightHead(_currentRightWheel + 1, _currentRightWheel);
                        });

                        _currentRightWheel--;
                        PressButtonRightScene = GetPressButtonScene(_currentRightWheel);
                    }
                }

                // When both sides are done the machine moves to Done, which saves the run.
                if (AllWheelsDone())
                {
                    _stateMachine.Fire(Trigger.NextState);
                }
            }
        }

        /// <summary>
        /// Powers both heads off before saving. A failure in SaveValues is traced and shown in a
        /// message box, and the control leaves to the main menu whether or not the save succeeded.
        /// </summary>
        private void InitDone()
        {
            ShowOKButton = false;
            Ec.Request(new RequestModelPowerOff(EcSide.Both));
            try
            {
                SaveValues();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Something Went wrong in SaveValues: " + ex.Message);
                this.Dispatcher.Invoke(() => System.Windows.MessageBox.Show(ex.Message));
            }

            RollScene = RollHtmlContainer.SceneEnum.None;
            LeaveMenu();
        }
        // ----------------- States entry points end -----------------


        #region Start
        public void SetAxleList(List<AxleCriteria> axleList)
        {
            // Replaces the displayed axle list and keeps the criteria for later counts. Init must
            // run after this because it reads _axles.Count.
            Axlelist.Clear();
            _axles = axleList;
            axleList.AddToITrackAxleList(false, Axlelist);
            this.UpdateLayout();
        }

        #region Interface

        /// <summary>
        /// Order matters here. The axle list is set before Init reads its count, and Ec is created
        /// and subscribed before Fire(Init) enters BeforeRoll, whose handlers use Ec.
        /// </summary>
        public void Activate()
        {
            // Only types 2 and 3 let Init leave Idle, and only type 2 adds the frame 2 criteria.
            _vehicleType = DbHandler.Instance.GetVehicleType();
            _orderDetail = DbHandler.Instance.CurrentOrderDetail;

            Axlelist.UseTowbarTool = true;
            Axlelist.TowbarSemiTrailerTool = _vehicleType == 3;
            Axlelist.TowbarToolFrameNumber = 1;

            // add criteria from frame 1
            var list = DbHandler.Instance.GetAxlesCriteria(1);
            // The frame 2 axles are appended after the frame 1 axles, so the list runs frame 1
            // first and then frame 2.
            if (_vehicleType == 2)
            {
                // Add criteria from frame 2
                list.AddRange(DbHandler.Instance.GetAxlesCriteria(2));
            }

            SetAxleList(list);
            var frame = DbHandler.Instance.GetCurrentFrame(false);

            // In simulator mode both heads take the order's reversed-scales flag; LeaveMenu clears
            // it again.
            if (_orderDetail.ScalesIsReverse)
            {
                if (Global.CommunicationHead[0].Simulator)
                {
                    Global.CommunicationHead[0].ScalesIsReverse = true;
                    Global.CommunicationHead[1].ScalesIsReverse = true;
                }
            }
            _wheelDiameter = DbHandler.Instance.GetWheelDiameter();
            // A frame whose horizontal reference is above NoValue counts as already adjusted.
            if (frame != null && frame.HorsiontalRef > DbHandler.NoValue)
            {
                MeasureMode = Global.MeasurementMode.After_Adjustement;
            }
            else
            {
                MeasureMode = Global.MeasurementMode.Before_Adjustement;
            }

            // Each activation creates a new EventControl. The visibility handler unsubscribes and
            // disposes it when the control is hidden.
            Ec = new EventControl();
            Init();
            Ec.UseSmallScales = false;
            Ec.ScalesIsReversed = _orderDetail.ScalesIsReverse;
            Ec.OnButton += Ec_OnButton;
            Ec.OnRequest += Ec_OnRequest;
            // Both heads start at axle-list position 1, which matches the zero positions that Init
            // sets.
            Axlelist.ShowLeftHead(1);
            Axlelist.ShowRightHead(1);
            Ec.SimSet(-2, 1);
            Ec.Request(new RequestModelPowerOn(EcSide.Both));

            // For vehicle types 2 and 3 this enters BeforeRoll and runs InitBeforeRoll.
            _stateMachine.Fire(Trigger.Init);
        }
        #endregion
        #endregion

        #region Setup function of MeasureTrailerTool

        /// <summary>
        /// Resets the per-run state. _noOfAxles counts the tow bar tool position plus each axle, so
        /// two axles give 3.
        /// </summary>
        private void Init()
        {
            _noOfAxles = _axles.Count + 1;
            _measuredVehicle = new MeasuredVehicleValues(_noOfAxles, _orderDetail.ScalesIsReverse);

            _leftSideDone = false;
            _rightSideDone = false;
            _rollStarted = false;
            _stop = false;
            _forward = false;

            // Type 2 starts with the press buttons and axle list hidden and OK shown; other types
            // start with both buttons and the axle list shown.
            if (_vehicleType == 2)
            {
                PressButtonLeftVisible = false;
                PressButtonRightVisible = false;
                AxlesVisible = false;
                ShowOKButton = true;
            }
            else
            {
                PressButtonLeftVisible = true;
                PressButtonRightVisible = true;
                AxlesVisible = true;
                ShowOKButton = false;
            }

            RollVisible = false;
            _lastMeasuredSide = EcSide.Unknown;

            PressButtonLeftScene = PressButtonHtmlContainer.SceneType.TrailerTowbarTool;
            PressButtonRightScene = PressButtonHtmlContainer.SceneType.TrailerTowbarTool;
            _currentLeftWheel = 0;
            _currentRightWheel = 0;

            _startDistance = double.NaN;
        }

        #region State Machine
        /// <summary>
        /// Forwards each reply model as the typed Message trigger, and the current state's internal
        /// transition decides what to do with it.
        /// </summary>
        private void Ec_OnRequest(object sender, RequestModelBase e)
        {
            try
            {
                // Exceptions from entry actions and calculations are traced here, so they do not
                // propagate into EventControl.
                _stateMachine.Fire(_requestTrigger, e);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Something Went wrong in Ec_OnRequest: " + ex.Message);
            }
        }

        /// <summary>
        /// A press fired as ButtonMessage ends rolling in Roll; in BeforeRoll and AfterRoll it
        /// requests a measurement.
        /// </summary>
        private void Ec_OnButton(object sender, ButtonMessageModel e)
        {
            try
            {
                _stateMachine.Fire(_buttonTrigger, e);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Something Went wrong in Ec_OnButton: " + ex.Message);
            }
        }

        private void SaveValues()
        {
            // The readings are sorted by distance before TrailerCalculations takes them.
            _measuredVehicle.SortValuesByDistance();

            _calculations = new TrailerCalculations(_measuredVehicle);

            // Example: criteria in frames 1, 1 and 2 give _lastAxleFrame1 = 2. An empty list makes
            // _axles[0] throw, and InitDone reports that exception.
            _lastAxleFrame1 = 0;
            var frameId = _axles[0].FrameCriteriaId;
            foreach (var axle in _axles)
            {
                if (axle.FrameCriteriaId == frameId)
                {
                    _lastAxleFrame1++;
                }
            }

            _calculations.CalculateCenterLinesFrame1(_toolIndex, _lastAxleFrame1, 0);
            // Type 2 with more than one frame 1 axle uses the tool-index overload for frame 2; any
            // other case computes frame 2 from the axle range alone.
            if (DbHandler.Instance.GetVehicleType() == 2 && _lastAxleFrame1 > 1)
            {
                // Wheeltrack
                _calculations.CalculateCenterLinesFrame2(_toolIndex + 1, _lastAxleFrame1, _noOfAxles - 1);
            }
            else
            {
                _calculations.CalculateCenterLinesFrame2(_lastAxleFrame1, _noOfAxles - 1);
            }


            Calculate(MeasureMode != Global.MeasurementMode.Before_Adjustement);
        }

        /// <summary>
        /// isAfter is true unless MeasureMode is Before_Adjustement. The method loads the stored
        /// wheels and axles, calculates each axle and its wheels, and then saves them frame by
        /// frame.
        /// </summary>
        private void Calculate(bool isAfter)
        {
            List<Wheel> wheelLeft;
            List<Wheel> wheelRight;

            int i = 0;
            var frameCriteria = DbHandler.Instance.GetCriteriaFrames();
            // Missing stored lists are replaced with empty ones so that the loop can append to
            // them.
            var axles = DbHandler.Instance.GetAxlesAndWheels(out wheelLeft, out wheelRight, isAfter, frameCriteria[0].FrameNumber) ?? new List<Axle>();
            if (wheelLeft == null) wheelLeft = new List<Wheel>();
            if (wheelRight == null) wheelRight = new List<Wheel>();

            foreach (var axle in _axles)
            {
                var wl = wheelLeft.GetWheel(i);
                var wr = wheelRight.GetWheel(i);
                var ax = axles.GetAxle(i, axle);

                // A wheel with a WheelId above 0 replaces the entry at index i; otherwise it is
                // appended. Either way both wheel lists stay in axle order.
                _calculations.CalculateLeftWheel(wl, i + 1, _lastAxleFrame1);
                if (wl.WheelId > 0)
                    wheelLeft[i] = wl;
                else
                    wheelLeft.Add(wl);

                _calculations.CalculateRightWheel(wr, i + 1, _lastAxleFrame1);
                if (wr.WheelId > 0)
                    wheelRight[i] = wr;
                else
                    wheelRight.Add(wr);

                _calculations.CalculateAxleAndWheels(ax, wl, wr, DbHandler.Instance.CurrentOrderDetail.SinglesidedSteerbox, DbHandler.Instance.IsRightHandDrive());
                if (ax.AxleId > 0)
                    axles[i] = ax;
                else
                    axles.Add(ax);

                i++;
            }

            List<Axle> savedAxles = new List<Axle>();
            int counter = 0;
            // One running counter reads the wheel lists across all frames, so the axles returned
            // by SaveAxles line up with wheelLeft and wheelRight only in that axle order.
            foreach (var frame in frameCriteria)
            {
                double parallelism = 0;
                List<Axle> a = null;
                a = _calculations.CalculateFrame(frame, axles, _lastAxleFrame1 - 1, out parallelism);

                savedAxles.Clear();
                savedAxles = DbHandler.Instance.SaveAxles(a, isAfter, frame.FrameNumber);

                foreach (var ax in savedAxles)
                {
                    DbHandler.Instance.SaveWheels(ax.AxleId, wheelLeft[counter], wheelRight[counter]);
                    counter++;
                }

                // Each frame's center line is saved with that frame, while Global.CenterLine
                // always takes the frame 1 value.
                if (frame.FrameNumber == 1)
                {
                    DbHandler.Instance.SaveCenterLine(frame.FrameNumber, _calculations.CenterLineAfterRollFrame1);
                }
                else
                {
                    DbHandler.Instance.SaveCenterLine(frame.FrameNumber, _calculations.CenterLineAfterRollFrame2);
                }
                Global.CenterLine = _calculations.CenterLineAfterRollFrame1;

                // A NaN parallelism is not saved.
                if (!double.IsNaN(parallelism))
                {
                    DbHandler.Instance.SaveParallelism(frame.FrameNumber, isAfter, parallelism);
                }
            }

            _calculations.PrintDebugToFile("MeasureTrailerTowbarTool.csv");

            // In before mode, if no after-adjustment axles exist yet for the first frame,
            // placeholder no-measure axles and wheels are generated and saved as after values.
            if (!isAfter)
            {
                // Check for No measure
                var nm = DbHandler.Instance.GetAxles(true, frameCriteria[0].FrameNumber);
                if (nm == null || nm.Count() == 0)
                {
                    // Generate no measure axles and wheels
                    List<Axle> noMeasureAxles = new List<Axle>();
                    wheelLeft.Clear();
                    wheelRight.Clear();
                    foreach (var axle in _axles)
                    {
                        Wheel wl = new Wheel();
                        Wheel wr = new Wheel();

                        DbHandler.Instance.NoMeasureWheel(ref wl);
                        DbHandler.Instance.NoMeasureWheel(ref wr);

                        wheelLeft.Add(wl);
                        wheelRight.Add(wr);

                        Axle ax = new Axle();
                        DbHandler.Instance.NoMeasureAxle(ref ax);

                        ax.AxleNumber = axle.AxleNumber;
                        ax.AxleType = axle.AxleType;
                        ax.Driven = axle.Driven;
                        noMeasureAxles.Add(ax);

                        i++;
                    }

                    counter = 0;
                    foreach (var frame in frameCriteria)
                    {
                        List<Axle> saveList = new List<Axle>();
                        // Example with three axles and _lastAxleFrame1 = 2: frame 1 receives
                        // indices 0 and 1, and frame 2 receives index 2.
                        if (frame.FrameNumber == 1)
                        {
                            for (i = 0; i < _lastAxleFrame1; i++)
                            {
                                saveList.Add(noMeasureAxles[i]);
                            }
                        }

                        if (frame.FrameNumber == 2)
                        {
                            for (i = _lastAxleFrame1; i < noMeasureAxles.Count; i++)
                            {
                                saveList.Add(noMeasureAxles[i]);
                            }
                        }

                        savedAxles.Clear();
                        savedAxles = DbHandler.Instance.SaveAxles(saveList, true, frame.FrameNumber);

                        foreach (var ax in savedAxles)
                        {
                            DbHandler.Instance.SaveWheels(ax.AxleId, wheelLeft[counter], wheelRight[counter]);
                            counter++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the roll prompt and redraws the axle list. Both heads go to axle-list position
        /// _noOfAxles, which is zero-based position _noOfAxles - 1.
        /// </summary>
        private void ShowAxlelistAfterRoll()
        {
            RollVisible = false;
            Distance = "";

            MainGrid.Dispatcher.Invoke(() =>
            {
                Axlelist.Clear();
                _axles.AddToITrackAxleList(false, Axlelist);
                this.UpdateLayout();
                Axlelist.ShowLeftHead(_noOfAxles);
                Axlelist.ShowRightHead(_noOfAxles);
            });

            AxlesVisible = true;
            _currentLeftWheel = _noOfAxles - 1;
            _currentRightWheel = _noOfAxles - 1;
            PressButtonLeftVisible = true;
            PressButtonRightVisible = true;

            _leftSideDone = false;
            _rightSideDone = false;
        }

        /// <summary>
        /// Called for each distance reply during Roll. The first valid reading sets the start, and
        /// movement beyond 0.15 from it starts the roll. After that the prompts steer toward a
        /// target half a wheel turn away.
        /// </summary>
        private void UpdateRoll(double distance)
        {
            if (double.IsNaN(distance))
            {
                Distance = "---";
            }
            else if (double.IsNaN(_startDistance))
            {
                _startDistance = distance;
            }
            else if (!_rollStarted)
            {
                // Check distance to determine forward or backward
                if (_wheelDiameter < MIN_DIAMETER)
                {
                    // When the diameter is small, movement beyond 0.15 in either direction starts
                    // the roll and no direction is recorded.
                    if (System.Math.Abs(_startDistance - distance) > 0.15)
                    {
                        _rollStarted = true;
                        RollScene = RollHtmlContainer.SceneEnum.Distance;
                    }
                }
                else
                {
                    // A falling distance counts as forward and a rising one as backward. The
                    // chosen direction stays fixed for the rest of the roll.
                    if (_startDistance - distance > 0.15)
                    {
                        _rollStarted = true;
                        _forward = true;
                        RollScene = RollHtmlContainer.SceneEnum.Forward;
                    }
                    else if (distance - _startDistance > 0.15)
                    {
                        _rollStarted = true;
                        _forward = false;
                        RollScene = RollHtmlContainer.SceneEnum.Backward;
                    }
                }
            }
            else if (_wheelDiameter >= MIN_DIAMETER)
            {
                // Computes half a wheel circumference divided by 1000, so a diameter of 1000 gives
                // about 1.571.
                double rollLength = (double)_wheelDiameter * System.Math.Acos(-1) / 2000; // PI = acos(-1)
                // Trace: a forward roll from a start of 5.0 gives a target of 3.429, and a reading
                // of 3.5 gives a delta of 0.071, inside JITTER, so the Stop scene appears.
                double targetDistance = _startDistance + (_forward ? -rollLength : rollLength);
                double delta = distance - targetDistance;

                // The displayed value is the travel left in the chosen direction: positive before
                // the target and negative past it.
                Distance = CALVENIA.Math.Lenght.Format(_forward ? delta : -delta, Global.HomeBaseConfiguration.UnitLenght, 2);

                const double JITTER = 0.1; // Ignore movement smaller than 10 mm
                // Stop is set once and cleared only when delta leaves the band of plus or minus
                // 0.11, so readings with a magnitude between 0.1 and 0.11 change nothing.
                if (System.Math.Abs(delta) < JITTER)
                {
                    if (!_stop)
                    {
                        _stop = true;
                        RollScene = RollHtmlContainer.SceneEnum.Stop;

                        // When scales is both one press button is long pressed (server sends onebutton message by design).
                        // Enable right and left buttons as a fix 
                        PressButtonRightVisible = true;
                        PressButtonLeftVisible = true;
                    }
                }

                // Example: with a target of 3.429, a reading of 3.3 gives a delta of -0.129, which
                // selects the Backward scene.
                if (delta < -(JITTER + 0.01)) // 2mm hysteresis
                {
                    _stop = false;
                    RollScene = RollHtmlContainer.SceneEnum.Backward;
                }

                // A delta above 0.11 selects the Forward scene, in either roll direction.
                if (delta > JITTER + 0.01) //2mm hysteresis
                {
                    _stop = false;
                    RollScene = RollHtmlContainer.SceneEnum.Forward;
                }
            }
            else
            {
                // Camber and Toe only, No svg loaded
                Distance = CALVENIA.Math.Lenght.Format(System.Math.Abs(distance - _startDistance), Global.HomeBaseConfiguration.UnitLenght, 2);
            }
        }
        #endregion

        private bool AllWheelsDone()
        {
            return _leftSideDone && _rightSideDone;
        }

        /// <summary>
        /// Position 0 is the tow bar tool; every other position uses the wheel adapter scene.
        /// </summary>
        private PressButtonHtmlContainer.SceneType GetPressButtonScene(int currentWheel)
        {
            if (currentWheel == 0)
            {
                return PressButtonHtmlContainer.SceneType.TrailerTowbarTool;
            }

            return PressButtonHtmlContainer.SceneType.WheelAdapter;
        }

        #endregion

        #region Buttons and controls
        /// <summary>
        /// With reversed scales the left and right simulated button indices are swapped, and the
        /// current head position is passed along.
        /// </summary>
        private void LeftSimButton_Click(object sender, EventArgs e)
        {
            if (_orderDetail.ScalesIsReverse)
            {
                Ec.SimulateButtonPressed(_currentLeftWheel, 1);
            }
            else
            {
                Ec.SimulateButtonPressed(_currentLeftWheel, 0);
            }
        }

        private void RightSimButton_Click(object sender, EventArgs e)
        {
            if (_orderDetail.ScalesIsReverse)
            {
                Ec.SimulateButtonPressed(_currentRightWheel, 0);
            }
            else
            {
                Ec.SimulateButtonPressed(_currentRightWheel, 1);
            }
        }


        /// <summary>
        /// Simulates a press at position 0 with index 0.
        /// </summary>
        private void OK_Tile_Click(object sender, EventArgs e)
        {
            Ec.SimulateButtonPressed(0, 0);
        }



        private void HomeTile_Click(object sender, EventArgs e)
        {
            LeaveMenu();
        }

        /// <summary>
        /// Clears the simulator's reversed-scales flag that Activate set, then switches to the main
        /// menu on the UI thread.
        /// </summary>
        private void LeaveMenu()
        {
            if (Global.CommunicationHead[0].Simulator)
            {
                Global.CommunicationHead[0].ScalesIsReverse = false;
                Global.CommunicationHead[1].ScalesIsReverse = false;
            }

            this.Dispatcher.Invoke(() => MenuBase.ActivateMenu(MenuBase.MenuEnum.Main));
        }

        #endregion

        /// <summary>
        /// Only hiding the control has an effect. Idle is fired first, then Ec is unsubscribed and
        /// disposed; the next Activate builds a new one.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(bool)e.NewValue)
            {
                // Stop event input enqueing
                _stateMachine.Fire(Trigger.Idle);
                Ec.OnRequest -= Ec_OnRequest;
                Ec.OnButton -= Ec_OnButton;
                Ec.Dispose();

                _currentLeftWheel = -1;
                _currentRightWheel = -1;

                RollScene = RollHtmlContainer.SceneEnum.None;
            }
        }
    }
}
