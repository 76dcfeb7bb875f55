/*
 * Walks the user through placing and levelling mobile scales, first at the rear and then at the
 * front, with a Stateless state machine that the WPF view binds to. Activate creates an
 * EventControl, subscribes to its request and button events and fires Init. Entering either adjust
 * state clears old readings and starts repeated offset-distance requests, and each response comes
 * back as a parameterised Message trigger. That trigger is handled as an internal transition,
 * which stores toe and distance values and calls SetAll to build the bound texts, colours and
 * arrows. The following level state stops the repeats, and hiding the control clears values,
 * unsubscribes, disposes the event control and leaves the menu.
 */
using CALVENIA.Math;
using CALVENIA.itrack2.MeasureControl;
using CALVENIA.itrack2.MeasureControl.RequestModels;
using CALVENIA.itrack2.ResourcePlayers;
using Stateless;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;


namespace CALVENIA.itrack2
{
    public partial class CenterMobileScales : UserControl, Interfaces.IView, INotifyPropertyChanged
    {
        #region rising events

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Names that are empty or only whitespace are dropped, so no "all properties changed"
        /// notification is ever raised from here.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public object Translate => Global.LanguageService.Translate;

        private bool _IsNextStepEnabled;
        public bool IsNextStepEnabled
        {
            get => _IsNextStepEnabled;
            set
            {
                _IsNextStepEnabled = value;
                OnPropertyChanged(nameof(IsNextStepEnabled));
            }
        }

        /// <summary>
        /// The type is nullable, but the code here only ever assigns true or false.
        /// </summary>
        private bool? _LeftArrow;
        public bool? LeftArrow
        {
            get => _LeftArrow;
            set
            {
                _LeftArrow = value;
                OnPropertyChanged(nameof(LeftArrow));
            }
        }

        private bool? _RightArrow;
        public bool? RightArrow
        {
            get => _RightArrow;
            set
            {
                _RightArrow = value;
                OnPropertyChanged(nameof(RightArrow));
            }
        }

        private string _RightText;
        public string RightText
        {
            get => _RightText;
            set
            {
                _RightText = value;
                OnPropertyChanged(nameof(RightText));
            }
        }

        private string _LeftText;
        public string LeftText
        {
            get => _LeftText;
            set
            {
                _LeftText = value;
                OnPropertyChanged(nameof(LeftText));
            }
        }
        private string _CenterText;
        public string CenterText
        {
            get => _CenterText;
            set
            {
                _CenterText = value;
                OnPropertyChanged(nameof(CenterText));
            }
        }

        private string _RightTextColor;
        public string RightTextColor
        {
            get => _RightTextColor;
            set
            {
                _RightTextColor = value;
                OnPropertyChanged(nameof(RightTextColor));
            }
        }

        private string _LeftTextColor;
        public string LeftTextColor
        {
            get => _LeftTextColor;
            set
            {
                _LeftTextColor = value;
                OnPropertyChanged(nameof(LeftTextColor));
            }
        }
        private string _CenterTextColor;
        public string CenterTextColor
        {
            get => _CenterTextColor;
            set
            {
                _CenterTextColor = value;
                OnPropertyChanged(nameof(CenterTextColor));
            }
        }

        private string _DistanceText;
        public string DistanceText
        {
            get => _DistanceText;
            set
            {
                _DistanceText = value;
                OnPropertyChanged(nameof(DistanceText));
            }
        }

        /// <summary>
        /// The field starts at Setup, so the first EnterSetup writes the same value again.
        /// </summary>
        private CenterMobileScalesHtmlContainer.SceneType
            _Scene = CenterMobileScalesHtmlContainer.SceneType.Setup;
        public CenterMobileScalesHtmlContainer.SceneType Scene
        {
            get => _Scene;
            set
            {
                _Scene = value;
                OnPropertyChanged(nameof(Scene));
            }
        }

        private bool _scalesVisible;
        public bool ScalesVisible
        {
            get { return _scalesVisible; }

            set
            {
                _scalesVisible = value;
                OnPropertyChanged(nameof(ScalesVisible));
            }
        }

        private bool _simulator;

        public bool Simulator
        {
            get => _simulator;
            set
            {
                _simulator = value;
                this.OnPropertyChanged(nameof(this.Simulator));
            }
        }
        #endregion


        public ScaleIndicatorType ScaleIndicator => Global.ScaleIndicator;

        #region privat

        /// <summary>
        /// Used only by the simulator branches. Each handled response adds one, so the synthetic
        /// distances move step by step. ClearTextAndValues resets it to zero.
        /// </summary>
        private int _stepSize = 0;
        #region enum

        #region enum States

        /// <summary>
        /// Forward order is Idle, Setup, AdjustRear, AdjustRearLevel, AdjustFront,
        /// AdjustFrontLevel, Exit. Previous steps back one state, except that Previous from Setup
        /// goes to Exit.
        /// </summary>
        internal enum States
        {
            Idle = 0,
            Setup,
            AdjustRear,
            AdjustRearLevel,
            AdjustFront,
            AdjustFrontLevel,
            Exit = -1
        }
        #endregion

        #region enum Trigger

        /// <summary>
        /// ButtonPressed, ButtonMessage and OkPressed are not configured in any state, so firing
        /// them only reaches the unhandled-trigger logger.
        /// </summary>
        internal enum Trigger
        {
            Idle = 0,
            Init,
            ButtonPressed,
            Message,
            ButtonMessage,
            Previous,
            NextState,
            OkPressed
        }
        #endregion

        #endregion

        private EventControl _ec;

        private StateMachine<States, Trigger> _stateMachine;

        private StateMachine<States, Trigger>.TriggerWithParameters<RequestModelBase>
            _requestTrigger;

        /// <summary>
        /// Only rightRearDistance gets NaN here; the others start at 0.0. ClearTextAndValues later
        /// sets both toes and both rear distances to NaN, but not the front distances.
        /// </summary>
        private double
            leftFrontDistance,
            rightFrontDistance,
            leftToe,
            rightToe,
            leftRearDistance,
            rightRearDistance = double.NaN;


        #endregion

        public CenterMobileScales()
        {
            InitializeComponent();
            // Immediate firing processes a trigger fired from inside an entry action at once and
            // nested. LeaveMenu relies on this to move from Exit to Idle during Exit's own entry.
            _stateMachine = new StateMachine<States, Trigger>(States.Idle, FiringMode.Immediate);
            // Without this handler, Stateless throws when a trigger is not permitted in the
            // current state. Here it is logged at debug level instead, e.g. a Message arriving
            // while in Setup or a level state.
            _stateMachine.OnUnhandledTrigger((state, trigger) => PrintUnhandledTrigger(state, trigger));
            SetupStateMachine();
        }

        /*---------------------------------------------------------------------------*/
        #region state machine

        private void PrintUnhandledTrigger(States state,Trigger trigger)
        {
            string message = $"Unhandled trigger in {nameof(CenterMobileScales)}, state = {state}, trigger = {trigger}";
            Global.Logger.Debug(message);
        }

        private void SetupStateMachine()
        {
            // Binds a RequestModelBase argument to Message. It must exist before the
            // InternalTransition calls below use it.
            _requestTrigger = _stateMachine.SetTriggerParameters<RequestModelBase>(Trigger.Message);

            // Reentry on Idle lets LeaveMenu fire Idle even when the machine is already idle, e.g.
            // when the control is hidden before Activate's Init.
            _stateMachine.Configure(States.Idle)
                .PermitReentry(Trigger.Idle)
                .Permit(Trigger.Init, States.Setup);

            _stateMachine.Configure(States.Setup)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.Previous, States.Exit)
                .Permit(Trigger.NextState, States.AdjustRear)
                .OnEntry(EnterSetup);

            // Responses are handled as an internal transition, so they do not re-enter the state.
            // InitAdjustRear, which clears values and starts the repeats, therefore runs only once
            // per entry.
            _stateMachine.Configure(States.AdjustRear)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.Previous, States.Setup)
                .Permit(Trigger.NextState, States.AdjustRearLevel)
                .OnEntry(InitAdjustRear)
                .InternalTransition(_requestTrigger, (message, t) => EnterAdjustRear(message));

            _stateMachine.Configure(States.AdjustRearLevel)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.Previous, States.AdjustRear)
                .Permit(Trigger.NextState, States.AdjustFront)
                .OnEntry(EnterAdjustRearLevel);

            _stateMachine.Configure(States.AdjustFront)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.Previous, States.AdjustRearLevel)
                .Permit(Trigger.NextState, States.AdjustFrontLevel)
                .OnEntry(InitAdjustFront)
                .InternalTransition(_requestTrigger, (message, t) => EnterAdjustFront(message));

            _stateMachine.Configure(States.AdjustFrontLevel)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.Previous, States.AdjustFront)
                .Permit(Trigger.NextState, States.Exit)
                .OnEntry(EnterAdjustFrontLevel);

            _stateMachine.Configure(States.Exit)
               .Permit(Trigger.Idle, States.Idle)
               .OnEntry(LeaveMenu);
        }

        /// <summary>
        /// Debug Message for State Changes
        /// </summary>
        /// <param name="transition"></param>
        private void OnEachStateTransition(StateMachine<States, Trigger>.Transition transition)
        {
            Console.WriteLine("--------------------------- new transition ---------------------------");
            // When called after the transition completes, the current state equals the destination
            // and one line is printed; otherwise both are printed.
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

        /*---------------------------------------------------------------------------*/

        private void EnterSetup()
        {
            // scene display
            Scene = CenterMobileScalesHtmlContainer.SceneType.Setup;
        }

        /// <summary>
        /// Runs on every entry, including the return from AdjustRearLevel via Previous. It clears
        /// earlier readings and the step counter, then starts repeated requests with
        /// TargetValidation off.
        /// </summary>
        private void InitAdjustRear()
        {
            ClearTextAndValues();
            // scene display
            Scene = CenterMobileScalesHtmlContainer.SceneType.PosRear;
            _ec.RepeatRequest(new RequestModelOffsetDistanceBoth { TargetValidation = false });
        }

        private void EnterAdjustRear(RequestModelBase message)
        {
            // Any other request type skips the update and redisplays the stored values.
            if (message is RequestModelOffsetDistanceBoth response)
            {
                // Values change only while both rear distances exceed 3.0, or on the first
                // response when the left one is NaN. With a steady response rear value of 6.0, the
                // display shows 6, 5, 4, 3 and then stays at 3 because 3.0 > 3.0 fails. Front
                // distances are fixed at 1.0, and the 500 ms sleep blocks the calling thread to
                // pace the steps.
                if (Simulator)
                    if ((leftRearDistance > 3.0 && rightRearDistance > 3.0) || double.IsNaN(leftRearDistance))
                    {
                        ScalesVisible = true;
                        leftToe = response.LeftToe;
                        leftRearDistance = response.LeftRearDistance - _stepSize;
                        leftFrontDistance = 1.0;
                        rightToe = response.RightToe;
                        rightRearDistance = response.RightRearDistance - _stepSize;
                        rightFrontDistance = 1.0;
                        IsNextStepEnabled = !(double.IsNaN(leftToe) ||
                                              double.IsNaN(rightToe) ||
                                              double.IsNaN(leftFrontDistance) ||
                                              double.IsNaN(rightFrontDistance) ||
                                              double.IsNaN(leftRearDistance) ||
                                              double.IsNaN(rightRearDistance));
                        _stepSize++;
                        Thread.Sleep(500);
                    }

                if (!Simulator)
                {

                    ScalesVisible = true;
                    leftToe = response.LeftToe;
                    leftRearDistance = response.LeftRearDistance;
                    leftFrontDistance = response.LeftFrontDistance;
                    rightToe = response.RightToe;
                    rightRearDistance = response.RightRearDistance;
                    rightFrontDistance = response.RightFrontDistance;
                    IsNextStepEnabled = !(double.IsNaN(leftToe) ||
                                          double.IsNaN(rightToe) ||
                                          double.IsNaN(leftFrontDistance) ||
                                          double.IsNaN(rightFrontDistance) ||
                                          double.IsNaN(leftRearDistance) ||
                                          double.IsNaN(rightRearDistance));
                }
            }
            // Rear sides show the raw rear distances. The centre is half the toe difference, e.g.
            // leftToe 0.4 and rightToe 1.0 give 0.3, and front false selects the rear arrow
            // direction.
            SetAll(leftRearDistance, (rightToe - leftToe) / 2.0, rightRearDistance, false);
        }

        private void EnterAdjustRearLevel()
        {
            // Stops the repeats started in InitAdjustRear and always allows going on, since
            // levelling has no measured condition here.
            _ec.AbortRepeat();
            // scene display
            Scene = CenterMobileScalesHtmlContainer.SceneType.LevelRear;
            IsNextStepEnabled = true;
            ScalesVisible = false;
        }

        /// <summary>
        /// Unlike the rear step, the scales are shown at once rather than on the first response.
        /// </summary>
        private void InitAdjustFront()
        {
            ClearTextAndValues();
            //Scene display
            Scene = CenterMobileScalesHtmlContainer.SceneType.PosFront;
            ScalesVisible = true;
            _ec.RepeatRequest(new RequestModelOffsetDistanceBoth { TargetValidation = false });
        }

        private void EnterAdjustFront(RequestModelBase message)
        {
            if (message is RequestModelOffsetDistanceBoth response)
            {
                // Rear distances are synthesised as 10 minus the step count. After clearing, left
                // is NaN, so the values run 10, 9 and on down to 4; then 4 > 4 fails and they stay
                // at 4, giving sides of 9 down to 3 against the fixed front 1.0.
                if (Simulator)
                    if ((leftRearDistance > 4.0 && rightRearDistance > 4.0)
                        || leftRearDistance == 1.0 || double.IsNaN(leftRearDistance))
                    {
                        leftToe = response.LeftToe;
                        leftRearDistance = 10.0 - _stepSize;
                        leftFrontDistance = 1.0;
                        rightToe = response.RightToe;
                        rightRearDistance = 10.0 - _stepSize;
                        rightFrontDistance = 1.0;
                        IsNextStepEnabled = !(double.IsNaN(leftToe) ||
                                              double.IsNaN(rightToe) ||
                                              double.IsNaN(leftFrontDistance) ||
                                              double.IsNaN(rightFrontDistance));

                        _stepSize++;
                        Thread.Sleep(500);
                    }

                if (!Simulator)
                {
                    leftToe = response.LeftToe;
                    leftRearDistance = response.LeftRearDistance;
                    leftFrontDistance = response.LeftFrontDistance;
                    rightToe = response.RightToe;
                    rightRearDistance = response.RightRearDistance;
                    rightFrontDistance = response.RightFrontDistance;
                    // In the front step, enabling checks only the toes and front distances, not
                    // the rear distances.
                    IsNextStepEnabled = !(double.IsNaN(leftToe) ||
                                          double.IsNaN(rightToe) ||
                                          double.IsNaN(leftFrontDistance) ||
                                          double.IsNaN(rightFrontDistance));
                }
            }
            // Sides are rear minus front distance, e.g. 4.0 - 1.0 = 3.0, which lies inside the
            // green band of SetAll.
            SetAll(
                leftRearDistance - leftFrontDistance,
                (rightToe - leftToe) / 2.0,
                rightRearDistance - rightFrontDistance, 
                true);
        }

        private void EnterAdjustFrontLevel()
        {
            _ec.AbortRepeat();
            // scene display
            Scene = CenterMobileScalesHtmlContainer.SceneType.LevelFront;
            IsNextStepEnabled = true;
            ScalesVisible = false;
        }
        #endregion

        #region public

        /// <summary>
        /// Start only this Menu
        /// </summary>
        public void Activate()
        {
            this.DataContext = this;

            // If the first communication head is null, this falls back to false, so real responses
            // are used.
            Simulator = Global.CommunicationHead[0]?.Simulator ?? false;
            Global.HelpSystemService.SetBookmark(CALVENIA.HomeBase.Interfaces.ItrackIIBookMark.MobileScales);
            ScalesVisible = false;
            IsNextStepEnabled = true;
            // A new EventControl is made on each activation and disposed when the control is
            // hidden. Its handlers are attached before Init so the first requests reach the
            // machine.
            _ec = new EventControl();
            // init values
            _ec.UseSmallScales = false;
            _ec.ScalesIsReversed = false;
            _ec.OnRequest += Ec_OnRequest;
            _ec.OnButton += Ec_OnButton;
            // Moves Idle to Setup. If the machine is not in Idle, Init is only logged as
            // unhandled.
            _stateMachine.Fire(Trigger.Init);
        }

        private void Ec_OnRequest(object sender, RequestModelBase e)
        {
            try
            {
                // In states without the internal transition, the Message is only logged. Any
                // exception from the handlers is traced and swallowed, so the event source never
                // sees it.
                _stateMachine.Fire(_requestTrigger, e);
            }
            catch (Exception exception)
            {
                System.Diagnostics.Trace.WriteLine("Something Went wrong in Ec_OnRequest: " + exception.Message);
            }
        }
        private void Ec_OnButton(object sender, ButtonMessageModel e)
        {
            try
            {
                // Every button message advances one step, whatever its content, the same as
                // NextTile_Click.
                _stateMachine.Fire(Trigger.NextState);
            }
            catch (Exception exception)
            {
                System.Diagnostics.Trace.WriteLine("Something Went wrong in Ec_OnButton: " + exception.Message);
            }

        }
        #endregion

        #region private

        private void LeaveMenu()
        {
            // This runs as Exit's entry action. Immediate firing leaves the machine in Idle, ready
            // for Init on the next Activate.
            _stateMachine.Fire(Trigger.Idle);
            // Dispatcher.Invoke runs the menu switch on this control's UI thread, whatever thread
            // fired the trigger.
            this.Dispatcher.Invoke(() => MenuBaseHelper.ActivateMenu(this));
        }

        private void PrevTile_Click(object sender, EventArgs e)
        {
            // Going back from a level state re-enters the adjust state, which clears its values
            // and restarts the repeats. Going back from Setup leaves the menu.
            _stateMachine.Fire(Trigger.Previous);
        }

        private void NextTile_Click(object sender, EventArgs e)
        {
            _stateMachine.Fire(Trigger.NextState);
        }
        /// <summary>
        /// Side values are green only when 1.99 &lt; value &lt;= 5.00, so 2.00 is green and 1.99 is
        /// red. Right also needs |right - left| &lt; 0.07: with left 3.00, right 3.05 is green and
        /// 3.10 is red. The centre is green within [-1, 1]. A NaN shows "- - -", turns every
        /// comparison false so it is red, and sets no arrow.
        /// </summary>
        public void SetAll(double left, double center, double right, bool front)
        {
            var lowerLimit = 1.99;
            var upperLimit = 5.00;
            var equalLimit = 0.07;
            var lowerLimitCenter = -1.0;
            var upperLimitCenter = 1.0;
            LeftText = double.IsNaN(left)
                ? "- - -"
                : Lenght.Format(left, Global.HomeBaseConfiguration.UnitLenght, 2);
            LeftTextColor = left <= upperLimit && left > lowerLimit ? "green" : "red";

            CenterText = double.IsNaN(center)
                ? "- - -"
                : Lenght.Format(center, Global.HomeBaseConfiguration.UnitLenght, 2);
            CenterTextColor = center <= upperLimitCenter && center >= lowerLimitCenter ? "green" : "red";

            RightText = double.IsNaN(right)
                ? "- - -"
                : Lenght.Format(right, Global.HomeBaseConfiguration.UnitLenght, 2);
            RightTextColor = right <= upperLimit && right > lowerLimit
                             && System.Math.Abs(right - left) < equalLimit
                ? "green" : "red";

            // Outside the centre band, the arrow side depends on the step: centre above 1 shows
            // the left arrow at the front but the right arrow at the rear, and below -1 the
            // reverse.
            if (center > upperLimitCenter)
            {
                if (front)
                {
                    LeftArrow = true;
                    RightArrow = false;
                }
                else
                {
                    RightArrow = true;
                    LeftArrow = false;
                }
            }
            else if (center < lowerLimitCenter)
            {
                if (front)
                {
                    RightArrow = true;
                    LeftArrow = false;
                }
                else
                {
                    LeftArrow = true;
                    RightArrow = false;
                }
            }
            else
            {
                LeftArrow = false;
                RightArrow = false;
            }

            // Shows the side limits as a range with no decimals, followed by the configured unit
            // label.
            DistanceText = Lenght.Format(lowerLimit, Global.HomeBaseConfiguration.UnitLenght, 0) + " - " +
                            Lenght.Format(upperLimit, Global.HomeBaseConfiguration.UnitLenght, 0) +
                            Lenght.GetLengthUnitLabel(Global.HomeBaseConfiguration.UnitLenght);
        }

        public void ClearTextAndValues()
        {
            // Setting the toes and rear distances to NaN makes the first simulated response pass
            // its NaN check. Colours, front distances and DistanceText keep their old values.
            _stepSize = 0;
            leftRearDistance = rightRearDistance = rightToe = leftToe = double.NaN;
            LeftText = "";
            CenterText = "";
            RightText = "";
            LeftArrow = false;
            RightArrow = false;
        }

        #endregion

        #region override

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only hiding triggers teardown. Handlers are removed before disposal so late
            // responses fire no triggers, then LeaveMenu returns the machine to Idle and switches
            // menus.
            if ((bool)e.NewValue == false)
            {
                ClearTextAndValues();
                _ec.OnRequest -= Ec_OnRequest;
                _ec.OnButton -= Ec_OnButton;
                // kill the event comtroll!
                _ec.Dispose();
                // exit to the mainpage
                LeaveMenu();
            }
        }
        #endregion
    }
}
