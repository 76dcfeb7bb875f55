/*
 * Runs a one-axle rolling measurement through a Stateless state machine. The sequence is a check
 * that both measuring heads are aligned, a toe/camber reading, a guided roll of the vehicle, a
 * second reading, and then averaged results and parallelism saved to the database. Activate
 * creates a fresh EventControl, subscribes its request and button events, powers the heads on and
 * fires Init. Each state's entry action sends a request to Ec, and the reply comes back through
 * Ec_OnRequest into that state's internal transition, which stores the values and fires NextState.
 * Hiding the control fires Idle, unsubscribes and disposes Ec, so Activate must run before each
 * use.
 */
using HelixToolkit.Wpf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Stateless;
using System.Diagnostics;
using System.ComponentModel;
using CALVENIA.itrack2.Interfaces;
using CALVENIA.itrack2.ResourcePlayers;
using CALVENIA.itrack2.MeasureControl.RequestModels;
using CALVENIA.Math;
using CALVENIA.itrack2.Extensions;

namespace CALVENIA.itrack2
{
    /// <summary>
    /// Interaction logic for RollAxleMenu.xaml
    /// </summary>
    public partial class RollAxleMenu : UserControl, INotifyPropertyChanged, IView
    {

        /// <summary>
        /// Queued state machine driving Setup → AlignMeasureHeads → BeforeRoll → Roll → AfterRoll →
        /// Done; every state except Idle can return to Idle.
        /// </summary>
        private StateMachine<States, Trigger>                                                 _stateMachine;
        /// <summary>
        /// Parameterised triggers: _requestTrigger carries a reply model from Ec into the measuring
        /// states, and _buttonTrigger carries a head button press.
        /// </summary>
        private StateMachine<States, Trigger>.TriggerWithParameters<RequestModelBase>         _requestTrigger;
        private StateMachine<States, Trigger>.TriggerWithParameters<MeasureControl.ButtonMessageModel>   _buttonTrigger;

        /// <summary>
        /// Replaced in every Activate and disposed when the control is hidden; all head requests go
        /// through it and replies return via Ec_OnRequest.
        /// </summary>
        public MeasureControl.EventControl                        Ec { get; set; }

        #region Binding Support Methods

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Blank or whitespace names are dropped rather than raised; the setters below pass their
        /// names explicitly.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Binding Methods

        /// <summary>
        /// Exposes the language service's translator object for XAML bindings.
        /// </summary>
        public object Translate { get => Global.LanguageService.Translate; }

        /// <summary>
        /// Example: left 10.2 and right 11.0 differ by 0.8, which is over 0.7, so
        /// EnterAlignMeasureHeads shows the not-aligned dialog instead of advancing.
        /// </summary>
        private const double DISTANCE_TOLERANCE = 0.7;    // Max allowed difference between front distance measured by both heads.
        /// <summary>
        /// The default _wheelDiameter of -1 is below this, so UpdateRoll then only shows the
        /// distance moved and never computes a half-turn target.
        /// </summary>
        const int MIN_DIAMETER = 100;                     // Minimum wheel diameter for which we use the distance meter rather than rim width measurement.

        bool  _RollVisible = false;
        public bool RollVisible
        {
            get { return _RollVisible; }

            set
            {
                _RollVisible = value;
                OnPropertyChanged("RollVisible");
            }
        }

        /// <summary>
        /// Chooses the animation shown during the roll; InitRoll, UpdateRoll, InitDone and the hide
        /// handler switch it.
        /// </summary>
        ResourcePlayers.RollHtmlContainer.SceneEnum _RollScene;
        public ResourcePlayers.RollHtmlContainer.SceneEnum RollScene { get => _RollScene;
            set
            {
                _RollScene = value;
                OnPropertyChanged("RollScene");
            }
        }

        /// <summary>
        /// Text shown while rolling: "---" when the head has no value, otherwise a formatted length
        /// from UpdateRoll; cleared in Activate.
        /// </summary>
        private string _Distance;
        public string Distance
        {
            get { return _Distance; }
            set
            {
                _Distance = value;
                OnPropertyChanged("Distance");
            }
        }

        bool _MeasureOneAxleVisible = false;
        public bool MeasureOneAxleVisible
        {
            get { return _MeasureOneAxleVisible; }
            set
            {
                _MeasureOneAxleVisible = value;
                OnPropertyChanged("MeasureOneAxleVisible");
            }
        }

        bool _StartTileVisible = false;
        public bool StartTileVisible
        {
            get { return _StartTileVisible; }
            set
            {
                _StartTileVisible = value;
                OnPropertyChanged("StartTileVisible");
            }
        }

        bool _OkTileVisible = false;
        public bool OkTileVisible
        {
            get { return _OkTileVisible; }
            set
            {
                _OkTileVisible = value;
                OnPropertyChanged("OkTileVisible");
            }
        }

        /// <summary>
        /// Set in Activate from whether the stored axle already has total toe; SaveData uses it to
        /// pick the before- or after-adjustment records.
        /// </summary>
        private Global.MeasurementMode _measureMode;
        public Global.MeasurementMode MeasureMode
        {
            get => _measureMode;
            set
            {
                _measureMode = value;
                OnPropertyChanged("MeasureMode");
            }
        }

        public ScaleIndicatorType ScaleIndicator { get => Global.ScaleIndicator; }

        #endregion

        /// <summary>
        /// Suffix 1 values come from the reading before the roll (EnterBeforeRoll), suffix 2 from
        /// the reading after it (EnterAfterRoll); NaN until filled, and SaveData averages each
        /// pair.
        /// </summary>
        private double _leftToe1 = Double.NaN;
        private double _rightToe1 = Double.NaN;
        private double _leftCamber1 = Double.NaN;
        private double _rightCamber1 = Double.NaN;
        private double _leftToe2 = Double.NaN;
        private double _rightToe2 = Double.NaN;
        private double _leftCamber2 = Double.NaN;
        private double _rightCamber2 = Double.NaN;
        private double _leftFrontDistance2 = Double.NaN;
        private double _rightFrontDistance2 = Double.NaN;
        /// <summary>
        /// Front distances from the alignment check, reset to NaN in Activate.
        /// </summary>
        private double _measuredLeftFrontDistance = Double.NaN;
        private double _measuredRightFrontDistance = Double.NaN;


        /// <summary>
        /// First valid distance received in the Roll state; NaN means not yet captured, and
        /// Activate resets it.
        /// </summary>
        private double _startDistance = Double.NaN;
        /// <summary>
        /// Starts at -1, below MIN_DIAMETER; only a value of at least 100 enables the half-turn
        /// guidance in UpdateRoll.
        /// </summary>
        public int _wheelDiameter = -1;
        /// <summary>
        /// Roll-tracking flags used by UpdateRoll: movement detected, Stop scene already shown, and
        /// roll direction. All are reset in Activate.
        /// </summary>
        private bool _rollStarted = false;
        private bool _stop = false;
        private bool _forward = false;

        /// <summary>
        /// Created in Activate and replaced after each accepted showing, before the distances are
        /// requested again.
        /// </summary>
        private dialogs.HeadsNotAligned _headsNotAlignedDlg = null;

        public RollAxleMenu()
        {
            InitializeComponent();

            // In queued mode, a Fire made inside an entry action or handler runs after the current
            // transition completes, not nested inside it.
            _stateMachine = new StateMachine<States, Trigger>(States.Idle, FiringMode.Queued);
            // Triggers a state does not accept are logged rather than throwing, so stray replies
            // or button presses are ignored.
            _stateMachine.OnUnhandledTrigger((states, trigger) => PrintUnhandledTrigger(states, trigger));
            SetupStateMachine();

        }

        private void PrintUnhandledTrigger(States state, Trigger trigger)
        {
            string printState = "Unhandled trigger in RollAxleMenu, state = " + state.ToString() + ", trigger = " + trigger.ToString();
            Global.Logger.Debug(printState);
        }

        private void SetupStateMachine()
        {
            _requestTrigger = _stateMachine.SetTriggerParameters<RequestModelBase>(Trigger.Message);
            _buttonTrigger  = _stateMachine.SetTriggerParameters<MeasureControl.ButtonMessageModel>(Trigger.ButtonMessage);

            // Reentry on Idle lets the hide handler fire Idle even when already idle without it
            // counting as unhandled.
            _stateMachine.Configure(States.Idle)
               .PermitReentry(Trigger.Idle)
               .Permit(Trigger.Init, States.Setup)
               .OnEntry(EnterIdle);

            // Setup waits for the operator: the OK tile or a head button moves on to the alignment
            // check.
            _stateMachine.Configure(States.Setup)
               .Permit(Trigger.Idle, States.Idle)
               .Permit(Trigger.OkPressed, States.AlignMeasureHeads)
               .PermitIf(_buttonTrigger, States.AlignMeasureHeads)
               .OnEntry(EnterSetup);

            // The entry action requests both front distances; each reply is handled internally,
            // re-requesting until the heads agree, then NextState follows.
            _stateMachine.Configure(States.AlignMeasureHeads)
               .Permit(Trigger.Idle, States.Idle)
               .Permit(Trigger.NextState, States.BeforeRoll)
               .OnEntry(EnterAlignMeasureHeads)
               .InternalTransition(_requestTrigger, (message, t) => EnterAlignMeasureHeads(message));  // States.AlignMeasureHeads


            _stateMachine.Configure(States.BeforeRoll)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.Roll)
                .OnEntry(InitBeforeRoll)
                .InternalTransition(_requestTrigger, (message, t) => EnterBeforeRoll(message));  // States.BeforeRoll

            // OnExit runs on any way out (OK, head button or Idle), so the repeating distance poll
            // started by InitRoll is always stopped.
            _stateMachine.Configure(States.Roll)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.OkPressed, States.AfterRoll)
                .PermitIf(_buttonTrigger, States.AfterRoll)
                .OnEntry(InitRoll)
                .OnExit(ExitRoll)
                .InternalTransition(_requestTrigger, (message, t) => EnterRoll(message));  // States.Roll

            _stateMachine.Configure(States.AfterRoll)
               .Permit(Trigger.Idle, States.Idle)
               .Permit(Trigger.NextState, States.Done)
               .OnEntry(InitAfterRoll)
               .InternalTransition(_requestTrigger, (message, t) => EnterAfterRoll(message));  // States.AfterRoll

            // Done only accepts Idle; InitDone leaves the menu, and hiding the control then fires
            // Idle.
            _stateMachine.Configure(States.Done)
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(InitDone);

        }

        internal enum States
        {
            Idle,
            AlignMeasureHeads,
            Setup,
            BeforeRoll,
            Roll,
            AfterRoll,
            Done
        };

        /// <summary>
        /// Message and ButtonMessage are fired only through the parameterised triggers, with a
        /// reply model or button model attached.
        /// </summary>
        public enum Trigger
        {
            Idle,
            Init,
            Message,
            ButtonMessage,
            NextState,
            OkPressed
        };




        /// <summary>
        /// Writes transition details to the console, printing one combined line when the current
        /// state already equals the destination.
        /// </summary>
        void OnEachStateTransition(StateMachine<States, Trigger>.Transition transition)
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



        private void EnterIdle()
        {

        }

        private void EnterSetup()
        {
        }


        /// <summary>
        /// Entry action of AlignMeasureHeads; the reply arrives in the overload below.
        /// </summary>
        private void EnterAlignMeasureHeads()
        {
            Ec.Request(new RequestModelDistanceBoth());
        }

        /// <summary>
        /// Ignores anything but a both-heads distance reply. If the two front distances differ by
        /// more than DISTANCE_TOLERANCE, it shows the dialog unless it is already active. Otherwise
        /// it fires NextState.
        /// </summary>
        private void EnterAlignMeasureHeads(RequestModelBase message)
        {
            if (message is RequestModelDistanceBoth distMsg)
            {
                _measuredLeftFrontDistance = distMsg.LeftFrontDistance;
                _measuredRightFrontDistance = distMsg.RightFrontDistance;
                if (System.Math.Abs(_measuredRightFrontDistance - _measuredLeftFrontDistance) > DISTANCE_TOLERANCE)
                {
                    // Invoke is synchronous, so this handler blocks until the dialog closes.
                    this.Dispatcher.Invoke(() =>
                    {
                        if (!_headsNotAlignedDlg.IsActive)
                        {
                            _headsNotAlignedDlg.RightHead();
                            // ShowDialog returns bool?, and only an explicit false aborts to the
                            // main menu; true or null retries with a new dialog and a new distance
                            // request whose reply re-enters this method.
                            if (false == _headsNotAlignedDlg.ShowDialog())
                            {
                                Abort();
                            }
                            else
                            {
                                _headsNotAlignedDlg = new dialogs.HeadsNotAligned();
                                Ec.Request(new RequestModelDistanceBoth());
                            }
                        }
                    });
                }
                else
                    _stateMachine.Fire(Trigger.NextState);
            }
        }


        /// <summary>
        /// Shows a wait cursor and blinking axle display, then requests the first toe/camber
        /// reading for both sides.
        /// </summary>
        private void InitBeforeRoll()
        {
            this.Dispatcher.Invoke(() =>
            {
                this.Cursor = Cursors.Wait;
                MeasureOneAxle.Blink(true);
            });

            Ec.Request(new RequestModelToeCamberBoth());
        }


        /// <summary>
        /// Stores the pre-roll reading and advances to Roll; other message types are ignored.
        /// </summary>
        private void EnterBeforeRoll(RequestModelBase message)
        {
            if (message is RequestModelToeCamberBoth toeCamMsg)
            {
                _leftToe1 = toeCamMsg.LeftToe;
                _leftCamber1 = toeCamMsg.LeftCamber;
                _rightToe1 = toeCamMsg.RightToe;
                _rightCamber1 = toeCamMsg.RightCamber;

                _stateMachine.Fire(Trigger.NextState);
            }
        }

        /// <summary>
        /// Switches the view to the roll animation and OK tile, then starts repeated left-side
        /// distance requests whose replies feed UpdateRoll.
        /// </summary>
        private void InitRoll()
        {
            this.Dispatcher.Invoke(() =>
            {
                RollScene = ResourcePlayers.RollHtmlContainer.SceneEnum.Roll;
                RollVisible = true;
                MeasureOneAxleVisible = false;
                this.Cursor = Cursors.Arrow;
                MeasureOneAxle.Blink(false);

                OkTileVisible = true;
                StartTileVisible = false;

            });
            Ec.RepeatRequest(new RequestModelDistance(MeasureControl.EcSide.Left) { TargetValidation = false });
        }

        /// <summary>
        /// Only distance replies from the repeat request are used; each one updates the roll
        /// guidance.
        /// </summary>
        private void EnterRoll(RequestModelBase message)
        {

            if (message is RequestModelDistance distMsg)
            {
                UpdateRoll(distMsg.FrontDistance);
            }
        }

        private void ExitRoll()
        {
            Ec.AbortRepeat();
        }

        /// <summary>
        /// Hides the roll view and requests toe, camber and front distances for both sides after
        /// the roll.
        /// </summary>
        private void InitAfterRoll()
        {
            this.Dispatcher.Invoke(() =>
            {
                RollVisible = false;
                MeasureOneAxleVisible = true;
                this.Cursor = Cursors.Wait;
                MeasureOneAxle.Blink(true);
            });

            Ec.Request(new RequestModelToeCamberOffsetBoth());
        }

        /// <summary>
        /// Stores the post-roll values, including front distances, and advances to Done.
        /// </summary>
        private void EnterAfterRoll(RequestModelBase message)
        {
            if (message is RequestModelToeCamberOffsetBoth toeCamOffMsg)
            {
                _leftToe2 = toeCamOffMsg.LeftToe;
                _leftCamber2 = toeCamOffMsg.LeftCamber;
                _rightToe2 = toeCamOffMsg.RightToe;
                _rightCamber2 = toeCamOffMsg.RightCamber;
                _leftFrontDistance2 = toeCamOffMsg.LeftFrontDistance;
                _rightFrontDistance2 = toeCamOffMsg.RightFrontDistance;
                _stateMachine.Fire(Trigger.NextState);
            }

        }

        /// <summary>
        /// Powers both heads off, then saves. A save failure is traced and shown in a message box,
        /// but the menu is still left.
        /// </summary>
        private void InitDone()
        {
            Ec.Request(new RequestModelPowerOff(MeasureControl.EcSide.Both));
            try
            {
                SaveData();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Something Went wrong in SaveData: " + ex.Message);
                this.Dispatcher.Invoke(() => MessageBox.Show(ex.Message));
            }
            RollScene         = ResourcePlayers.RollHtmlContainer.SceneEnum.None;
            LeaveMenu();
        }




        #region INTERFACE METHODS
        /// <summary>
        /// Clears the axle display, refills it from the criteria list, then forces a layout pass.
        /// </summary>
        public void SetAxleList(List<HomeBase.cs.AxleCriteria> axleList)
        {
            MeasureOneAxle.Clear();
            axleList.AddToITrackAxleList(false, MeasureOneAxle);
            this.UpdateLayout();
        }

        /// <summary>
        /// Places both head markers on the same axle index.
        /// </summary>
        public void SetHeadToAxle(int AxleNumber)
        {
            MeasureOneAxle.ShowLeftHead(AxleNumber);
            MeasureOneAxle.ShowRightHead(AxleNumber);
        }

        /// <summary>
        /// Resets per-run state, positions the head markers, picks the measurement mode, creates
        /// and wires a new Ec, powers both heads on and fires Init to enter Setup.
        /// </summary>
        public void Activate()
        {
            MeasureOneAxleVisible = true;
            Distance = "";
            HomeBase.cs.Axle ax = null;
            HomeBase.cs.Wheel wl = null;
            HomeBase.cs.Wheel wr = null;

            ax = Persistance.DbHandler.Instance.GetCurrentAxle(false); 
            wl = Persistance.DbHandler.Instance.GetCurrentWheel(false, false);
            wr = Persistance.DbHandler.Instance.GetCurrentWheel(true, false);

            _measuredLeftFrontDistance  = double.NaN;
            _measuredRightFrontDistance = double.NaN;


            var lastFrame = Persistance.DbHandler.Instance.GetCriteriaFrames();
            int currFrame = Persistance.DbHandler.Instance.PluginHost.DataLayer.CurrentFrameNumber;
            var acLeft  = Persistance.DbHandler.Instance.GetCurrentAxleCriteria();
            var wlLeft  = Persistance.DbHandler.Instance.GetCurrentWheelCriteria(false);
            var wlRight = Persistance.DbHandler.Instance.GetCurrentWheelCriteria(true);
            // In frame 1 the axle number is used directly; in later frames it is offset by frame
            // 1's axle count. For example, axle 2 with three axles in frame 1 shows at 5.
            if (currFrame == 1)
                SetHeadToAxle(acLeft.AxleNumber);
            else
            {
                var criteriaAxles = Persistance.DbHandler.Instance.GetAxlesCriteria(1);
                SetHeadToAxle(acLeft.AxleNumber + criteriaAxles.Count);
            }


            _headsNotAlignedDlg = new dialogs.HeadsNotAligned();
            RollVisible   = false;
            // If a stored axle has a total toe above NoValue, this run counts as after adjustment;
            // otherwise it is before adjustment.
            if (!(ax is null) && ax.TotalToe > Persistance.DbHandler.NoValue)
            {
                MeasureMode = Global.MeasurementMode.After_Adjustement;
            }
            else
            {
                MeasureMode = Global.MeasurementMode.Before_Adjustement;
            }


            // Handlers attached here are removed, and Ec disposed, in
            // UserControl_IsVisibleChanged.
            Ec                  = new MeasureControl.EventControl();
            Ec.UseSmallScales   = true;
            Ec.ScalesIsReversed = false;

            Ec.OnButton         += Ec_OnButton;
            Ec.OnRequest        += Ec_OnRequest;


            this.Cursor = Cursors.Arrow;
            MeasureOneAxle.Blink(false);

            _rollStarted = false;
            _stop = false;
            _forward = false;
            OkTileVisible = false;

            StartTileVisible = true;
            _startDistance = Double.NaN;
            Ec.Request(new RequestModelPowerOn(MeasureControl.EcSide.Both));

            // Idle permits Init, so this moves to Setup, whose entry action does nothing; the
            // operator then presses OK or a head button.
            _stateMachine.Fire(Trigger.Init);

            
        }

        /// <summary>
        /// Routes each reply into the current state's internal transition. Exceptions from those
        /// actions are traced so they do not reach Ec's event raiser.
        /// </summary>
        private void Ec_OnRequest(object sender, RequestModelBase e)
        {
            try
            {
                _stateMachine.Fire(_requestTrigger, e);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Something Went wrong in Ec_OnRequest: " + ex.Message);
            }
        }

        /// <summary>
        /// Only Setup and Roll accept a button press (both advance); elsewhere it is logged as
        /// unhandled.
        /// </summary>
        private void Ec_OnButton(object sender, MeasureControl.ButtonMessageModel e)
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


        /// <summary>
        /// Each wheel value is the mean of the pre- and post-roll readings, and runout is the
        /// post-roll reading minus that mean. For example, toe 0.10 then 0.30 gives toe 0.20 and
        /// runout 0.10.
        /// </summary>
        private void SaveData()
        {
            // Selects which stored axle and wheel records are read and overwritten.
            bool after = ( MeasureMode == Global.MeasurementMode.After_Adjustement);

            int frame = Persistance.DbHandler.Instance.PluginHost.DataLayer.CurrentFrameNumber;

            HomeBase.cs.Axle ax = Persistance.DbHandler.Instance.GetCurrentAxle(after);
            HomeBase.cs.AxleCriteria acLeft = Persistance.DbHandler.Instance.GetCurrentAxleCriteria();
            HomeBase.cs.Wheel wl = Persistance.DbHandler.Instance.GetCurrentWheel(false, after);
            HomeBase.cs.Wheel wr = Persistance.DbHandler.Instance.GetCurrentWheel(true, after);

            wl.Toe              = (_leftToe1 + _leftToe2) / 2.0;
            wl.ToeRunout        = _leftToe2 - (_leftToe1 + _leftToe2) / 2.0;
            wl.Camber           = (_leftCamber1 + _leftCamber2) / 2.0;
            wl.FrontDistance    = _leftFrontDistance2;
            wl.CamberRunout     = _leftCamber2 - (_leftCamber1 + _leftCamber2) / 2.0;
            wr.Toe              = (_rightToe1 + _rightToe2) / 2.0;
            wr.ToeRunout        = _rightToe2 - (_rightToe1 + _rightToe2) / 2.0;
            wr.Camber           = (_rightCamber1 + _rightCamber2) / 2.0;
            wr.FrontDistance    = _rightFrontDistance2;
            wr.CamberRunout     = _rightCamber2 - (_rightCamber1 + _rightCamber2) / 2.0;

            // Total toe is the sum of both wheels; out-of-square is half their difference. For
            // example, left 0.20 and right 0.30 give total 0.50 and out-of-square 0.05.
            ax.AxleNumber             = acLeft.AxleNumber;
            ax.AxleType               = acLeft.AxleType;
            ax.TotalToe               = wl.Toe + wr.Toe;
            ax.OutOfSquare            = (wr.Toe - wl.Toe) / 2.0;
            
            // The axle is saved first, and its AxleId then keys the wheel save.
            Persistance.DbHandler.Instance.SaveAxle(ax, after, frame);
            Persistance.DbHandler.Instance.SaveWheels(ax.AxleId, wl, wr);


            // Parallelism calculation for after measurement
            var axles       = Persistance.DbHandler.Instance.GetAxles(false, frame).Where(x => Persistance.DbHandler.IsParallelismFriendlyAxleType((HomeBase.cs.AxleTypes)x.AxleType)).Select(x => x.OutOfSquare).ToList<double>();
            // Collects out-of-square values of parallelism-friendly axle types in this frame,
            // before and after adjustment, and stores the calculated parallelism under the current
            // mode.
            var comparisons = Persistance.DbHandler.Instance.GetAxles(true, frame).Where(x => Persistance.DbHandler.IsParallelismFriendlyAxleType((HomeBase.cs.AxleTypes)x.AxleType)).Select(x => x.OutOfSquare).ToList<double>();
            Persistance.DbHandler.Instance.SaveParallelism(frame, after, Calculations.CalcAdjustParallellism(axles, comparisons));
        }


        /// <summary>
        /// Handles each polled distance. NaN shows "---". The first valid value becomes the start.
        /// Before the roll starts, a change over 0.15 marks movement and its direction. Once
        /// started with a known diameter, it guides toward a half-turn target; without one, it only
        /// shows the distance moved.
        /// </summary>
        private void UpdateRoll(double distance)
        {
            if (Double.IsNaN(distance))

            {
                Distance = "---";  // No head value.
            }
            else if (Double.IsNaN(_startDistance))
            {
                _startDistance = distance; // We store first head measurement after drive-ahead.
            }
            else if (!_rollStarted)
            {
                // With no usable diameter, direction is irrelevant, so any movement over 0.15
                // switches to the plain distance scene.
                if (_wheelDiameter < MIN_DIAMETER && System.Math.Abs(_startDistance - distance) > 0.15)
                {
                    _rollStarted = true;
                    RollScene = ResourcePlayers.RollHtmlContainer.SceneEnum.Distance;
                }
                else if (_startDistance - distance > 0.15)
                {
                    _rollStarted = true;
                    _forward = true;
                    RollScene = ResourcePlayers.RollHtmlContainer.SceneEnum.Forward;
                }
                else if (distance - _startDistance > 0.15)
                {
                    _rollStarted = true;
                    _forward = false;
                    RollScene = ResourcePlayers.RollHtmlContainer.SceneEnum.Backward;
                }
            }
            else if (_wheelDiameter >= MIN_DIAMETER)
            {

                // Half the wheel circumference divided by 1000. For example, diameter 600 gives
                // 600·π/2000 ≈ 0.942.
                double rollLength = _wheelDiameter * System.Math.PI / 2000.0;

                // Target position half a turn away. For example, start 5.0 rolling forward gives
                // 5.0 − 0.942 = 4.058.
                double   backDist  = _startDistance + (_forward ? -rollLength : rollLength);

                double diffDistance      = (distance - backDist);

                // Sign is flipped for a backward roll, so the shown value is positive while the
                // target is still ahead. For example, a reading of 4.5 forward gives diff 0.442,
                // shown as 0.44.
                Distance = Lenght.Format(_forward ? diffDistance : -diffDistance, Global.HomeBaseConfiguration.UnitLenght, SignificantPrecision: 2);
                const double ADJUST = 0.1;

                // Within ±0.1 of the target the Stop scene is shown once. Between 0.1 and 0.11
                // neither branch below fires, so the previous scene stays.
                if(System.Math.Abs(diffDistance) < ADJUST)
                {
                    if (_stop == false)
                    {
                        _stop = true;
                        RollScene = ResourcePlayers.RollHtmlContainer.SceneEnum.Stop;
                    }
                }
                // Below −0.11 the vehicle must move back toward a larger distance, and above 0.11
                // toward a smaller one, whatever the roll direction.
                if (diffDistance < -(ADJUST+0.01))
                {
                    _stop = false;
                    RollScene = ResourcePlayers.RollHtmlContainer.SceneEnum.Backward;
                }
                if (diffDistance > ADJUST+0.01)
                {
                    _stop = false;
                    RollScene = ResourcePlayers.RollHtmlContainer.SceneEnum.Forward;
                }
            }
            else
            {
                // Without a diameter, only the absolute distance from the start is shown.
                Distance = Lenght.Format(System.Math.Abs(distance - _startDistance), Global.HomeBaseConfiguration.UnitLenght, SignificantPrecision: 2);
            }
            
        }

        private void HomeTile_Click(object sender, EventArgs e)
        {

            Abort();
        }

        /// <summary>
        /// Returns to the main menu on the UI thread and resets the cursor and blinking; it does
        /// not fire Idle itself.
        /// </summary>
        private void Abort()
        {

            this.Dispatcher.Invoke(() =>
            {
                this.Cursor = Cursors.Arrow;
                MeasureOneAxle.Blink(false);
                MenuBase.ActivateMenu(MenuBase.MenuEnum.Main);
            });

        }

        #endregion

        #region TOUCHSCREEN CONTROL


        /// <summary>
        /// Accepted only in Setup and Roll; elsewhere it is logged as unhandled.
        /// </summary>
        private void OKTile_Click(object sender, EventArgs e)
        {
            _stateMachine.Fire(Trigger.OkPressed);
        }

        /// <summary>
        /// When head 0 is a simulator, clears the scale-reverse flag on both heads before returning
        /// to the main menu.
        /// </summary>
        private void LeaveMenu()
        {
            if (Global.CommunicationHead[0].Simulator)
            {
                Global.CommunicationHead[0].ScalesIsReverse = false;
                Global.CommunicationHead[1].ScalesIsReverse = false;
            }
            this.Dispatcher.Invoke(() =>
            {
                this.Cursor = Cursors.Arrow;
                MeasureOneAxle.Blink(false);
                MenuBase.ActivateMenu(MenuBase.MenuEnum.Main);
            });
        }

        /// <summary>
        /// On hiding, Idle is fired first so Roll's exit action stops the repeat before Ec is
        /// unsubscribed and disposed.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!Convert.ToBoolean(e.NewValue))
            {
                _stateMachine.Fire(Trigger.Idle);
                Ec.OnRequest        -= Ec_OnRequest;
                Ec.OnButton         -= Ec_OnButton;
                Ec.Dispose();
                RollScene            = ResourcePlayers.RollHtmlContainer.SceneEnum.None;
            }
        }


        #region DATA LIMITS PUBLIC DATA STRUCTURE
        /// <summary>
        /// A plain min/max pair of doubles.
        /// </summary>
        public class Limit
        {
            public double Min;
            public double Max;
        }
        #endregion
        

        #endregion


    }  // END RollAxleMenu CLASS

}//END NAMESPACE ITRACK2
