/*
 * Runs a wheel-alignment measurement with a roll step, then works out per-axle results and stores
 * them. Activate reads the order, creates an EventControl and powers both sides on. Button presses
 * then ask for toe/camber/offset readings, one per axle on each side. After a distance-tracked
 * roll of the vehicle, a second set of readings is taken. The CurrentState setter drives each
 * step: it checks both sets of readings against sanity limits, averages the before and after
 * values with alignment corrections in CalculateSave, and writes axles, wheels, centre line and
 * parallelism for every criteria frame. Axles must be assigned before Activate, because the head
 * counters and CalculateSave are sized from it.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.itrack2.Extensions;
using CALVENIA.itrack2.MeasureControl;
using CALVENIA.itrack2.MeasureControl.RequestModels;
using CALVENIA.itrack2.Persistance;
using CALVENIA.itrack2.ResourcePlayers;
using CALVENIA.Math;
using CALVENIA.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;

namespace CALVENIA.itrack2
{
    /// <summary>
    /// Interaction logic for MeasureMenu.xaml
    /// </summary>
    public partial class MeasureMenu : UserControl, CALVENIA.itrack2.Interfaces.IView, INotifyPropertyChanged
    {
        /// <summary>
        /// Wheel diameters below this skip the fixed roll target. UpdateRoll then only shows the
        /// absolute distance travelled after movement is detected.
        /// </summary>
        private const int MIN_DIAMETER = 100;

        /// <summary>
        /// Binding source for translated UI text. It returns the same object as Translate below.
        /// </summary>
        public object _language => Global.LanguageService.Translate;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged only for a non-blank name. The head-position code calls it
        /// directly after changing backing fields through refs, which bypasses the property
        /// setters.
        /// </summary>
        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Order read in Activate. It supplies the scale and centre-line-tool flags for
        /// EventControl and CalculateSave.
        /// </summary>
        private OrderDetail _orderDetail;

        /// <summary>
        /// Readings gathered per side before and after the roll. A new reading replaces an earlier
        /// one whose FrontDistance is within 0.2, so each list holds one entry per axle position;
        /// all consumers sort them by FrontDistance and pair left and right by index.
        /// </summary>
        private List<RequestModelToeCamberOffset> _leftMeasBefore;
        private List<RequestModelToeCamberOffset> _rightMeasBefore;
        private List<RequestModelToeCamberOffset> _leftMeasAfter;
        private List<RequestModelToeCamberOffset> _rightMeasAfter;

        /// <summary>
        /// Drive-side and steerbox flags taken in Activate. They pick the roll distance side and
        /// the steer reference wheel in CalculateSave.
        /// </summary>
        private bool _rightSteer;
        private bool _siglesidedSteerbox;
        /// <summary>
        /// Set once the user accepts out-of-bounds values, so the after-roll check does not ask
        /// again. Activate resets it to false.
        /// </summary>
        private bool _allowContinueWhenOutOfBounds;

        /// <summary>
        /// Created anew on each Activate and disposed when the control is hidden. Every reading and
        /// button event arrives through its OnRequest and OnButton events.
        /// </summary>
        private EventControl _ec { get; set; }

        /// <summary>
        /// Read-only pass-throughs to global settings for XAML bindings.
        /// </summary>
        public ScaleIndicatorType ScaleIndicator => Global.ScaleIndicator;
        public object Translate => Global.LanguageService.Translate;

        #region MenuItems

        private bool _simulator;
        public bool Simulator
        {
            get { return _simulator; }
            set { _simulator = value; OnPropertyChanged("Simulator"); }
        }
        private bool _pressButtonLeftVisible = false;
        public bool PressButtonLeftVisible
        {
            get { return _pressButtonLeftVisible; }
            set { _pressButtonLeftVisible = value; OnPropertyChanged("PressButtonLeftVisible"); }
        }
        private bool _pressButtonRightVisible = false;
        public bool PressButtonRightVisible
        {
            get { return _pressButtonRightVisible; }
            set { _pressButtonRightVisible = value; OnPropertyChanged("PressButtonRightVisible"); }
        }

        private bool _rollVisible = false;
        public bool RollVisible
        {
            get { return _rollVisible; }
            set { _rollVisible = value; OnPropertyChanged("RollVisible"); }
        }

        private RollHtmlContainer.SceneEnum _rollScene;
        public RollHtmlContainer.SceneEnum RollScene
        {
            get { return _rollScene; }
            set { _rollScene = value; OnPropertyChanged("RollScene"); }
        }

        private Global.MeasurementMode _measureMode;
        public Global.MeasurementMode MeasureMode
        {
            get { return _measureMode; }
            set { _measureMode = value; OnPropertyChanged("MeasureMode"); }
        }
        private bool _steeringLockVisible = false;
        public bool SteeringLockVisible
        {
            get { return _steeringLockVisible; }
            set { _steeringLockVisible = value; OnPropertyChanged("SteeringLockVisible"); }
        }

        /// <summary>
        /// Remaining readings shown per side: counts down from the axle count before the roll and
        /// up from 1 after it. A value of -1 means that side is finished or inactive, and the
        /// finish checks test for -1 on both sides.
        /// </summary>
        private int _leftHeadPosition = -1;
        public int LeftHeadPosition
        {
            get { return _leftHeadPosition; }
            set { _leftHeadPosition = value; OnPropertyChanged("LeftHeadPosition"); }
        }
        private int _rightHeadPosition = -1;
        public int RightHeadPosition
        {
            get { return _rightHeadPosition; }
            set { _rightHeadPosition = value; OnPropertyChanged("RightHeadPosition"); }
        }

        private string _distance;
        public string Distance
        {
            get { return _distance; }
            set { _distance = value; OnPropertyChanged("Distance"); }
        }

        List<VectorAxleList.AxleItem> _axleList;
        public List<VectorAxleList.AxleItem> AxleList
        {
            get { return _axleList; }
            set { _axleList = value; OnPropertyChanged("AxleList"); }
        }

        private bool _axleListVisible = true;
        public bool AxleListVisible
        {
            get { return _axleListVisible; }
            set { _axleListVisible = value; OnPropertyChanged("AxleListVisible"); }
        }

        /// <summary>
        /// The getter is private, so callers can only assign. Each assignment rebuilds AxleList, so
        /// the bound axle view follows the criteria list.
        /// </summary>
        List<AxleCriteria> _axles;
        public List<AxleCriteria> Axles
        {
            private get { return _axles; }
            set
            {
                _axles = value;

                // Every item gets the same drive-side flag, read from the database at the moment
                // of assignment.
                bool driveSide = DbHandler.Instance.IsRightHandDrive();

                var axleItems = new List<VectorAxleList.AxleItem>();

                foreach (var ac in _axles)
                {
                    axleItems.Add(new VectorAxleList.AxleItem()
                    {
                        type = ac.AxleType,
                        driven = ac.Driven,
                        rightSteer = driveSide
                    });
                }

                AxleList = axleItems;
            }
        }

        #endregion
        #region private vars


        /// <summary>
        /// Filled in Activate. The starting -1 sits below MIN_DIAMETER.
        /// </summary>
        int _wheelDiameter = -1;

        /// <summary>
        /// NaN means no reference reading yet. The first valid distance in the Roll state becomes
        /// the start point that all later movement is measured from.
        /// </summary>
        double _startDistance = double.NaN;
        bool _rollStarted = false;
        /// <summary>
        /// _stop keeps the Stop scene from being set again on each sample while inside tolerance.
        /// _forward records whether the distance reading fell (forward) or rose (backward) at roll
        /// start.
        /// </summary>
        bool _stop = false, _forward = false;
        #endregion






        /// <summary>
        /// Written only through CurrentState, whose setter runs the side effects of each state.
        /// </summary>
        private EnumState _currentState = EnumState.Idle;

        public MeasureMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run after Axles is set, because entering BeforeRoll reads _axles.Count.
        /// </summary>
        public void Activate()
        {



            // If the current frame already has a horizontal reference above NoValue, this run
            // counts as the after-adjustment measurement; otherwise it is the before-adjustment
            // one.
            _orderDetail = DbHandler.Instance.CurrentOrderDetail;
            Simulator = Global.CommunicationHead[0]?.Simulator ?? false;
            _wheelDiameter = DbHandler.Instance.GetWheelDiameter();

            var frame = DbHandler.Instance.GetCurrentFrame(false);

            if (frame != null && frame.HorsiontalRef > DbHandler.NoValue)
            {
                MeasureMode = Global.MeasurementMode.After_Adjustement;
            }
            else
            {
                MeasureMode = Global.MeasurementMode.Before_Adjustement;
            }

            _rightSteer = DbHandler.Instance.IsRightHandDrive();
            _siglesidedSteerbox = DbHandler.Instance.CurrentOrderDetail.SinglesidedSteerbox;

            // Setting Idle when already Idle returns early from the setter. From any other state
            // it only logs, since the setter's switch has no Idle case.
            CurrentState = EnumState.Idle;


            // The scale flags are copied from the order before any request is sent.
            _ec = new EventControl();
            _ec.UseSmallScales = _orderDetail.UseScalesOnVehicle;
            _ec.ScalesIsReversed = _orderDetail.ScalesIsReverse;

            SteeringLockVisible = true;
            _allowContinueWhenOutOfBounds = false;


            _leftMeasBefore = new List<RequestModelToeCamberOffset>();
            _rightMeasBefore = new List<RequestModelToeCamberOffset>();
            _leftMeasAfter = new List<RequestModelToeCamberOffset>();
            _rightMeasAfter = new List<RequestModelToeCamberOffset>();


            // Handlers are attached before the state moves to BeforeRoll and before power-on is
            // requested, so no early reply or button press is lost.
            _ec.OnButton += Ec_OnButton;
            _ec.OnRequest += Ec_OnRequest;


            // Entering BeforeRoll sets both head counters to the axle count and shows both press
            // buttons.
            CurrentState = EnumState.BeforeRoll;

            _ec.SimSet(-2, 1);

            _ec.Request(new RequestModelPowerOn(EcSide.Both));

        }

        private void Ec_OnButton(object sender, ButtonMessageModel e)
        {
            HandleButton(e);
        }

        /// <summary>
        /// Routes each reply by state and type. Distance replies are ignored outside Roll, and
        /// toe/camber/offset replies are ignored in Roll, so a late reply of the other kind after a
        /// state change is dropped.
        /// </summary>
        private void Ec_OnRequest(object sender, RequestModelBase e)
        {
            switch (CurrentState)
            {
                case EnumState.BeforeRoll:
                    if (!(e is RequestModelToeCamberOffset message)) return;
                    HandleBeforeRollMessage(message);
                    break;
                case EnumState.AfterRoll:
                    if (!(e is RequestModelToeCamberOffset m)) return;
                    HandleAfterRollMessage(m);
                    break;
                case EnumState.Roll:
                    if (!(e is RequestModelDistance mess)) return;
                    HandleRollMessage(mess);
                    break;

            }
        }

        #region Private Methods

        /// <summary>
        /// The setter carries the workflow. It stores the new state before running the switch, so a
        /// case may set CurrentState again (for example CheckValuesBeforeRoll to Roll) and the
        /// nested call sees the updated value.
        /// </summary>
        private EnumState CurrentState
        {
            get { return _currentState; }
            set
            {
                // Assigning the current state is a no-op, with no log and no side effects.
                if (value == _currentState)
                    return;
                _currentState = value;

                Global.Logger.Debug(string.Format("{0} Current state = {1}", this, value));


                switch (value)
                {
                    case EnumState.BeforeRoll:
                        PressButtonRightVisible = true;
                        PressButtonLeftVisible = true;
                        // The counters start at the number of axles. HandleBeforeRollMessage
                        // decrements one per new reading on that side.
                        LeftHeadPosition = _axles.Count;
                        RightHeadPosition = _axles.Count;
                        RollVisible = false;
                        AxleListVisible = true;
                        break;
                    case EnumState.CheckValuesBeforeRoll:
                        // In simulator mode the sanity checks and prompt are skipped and the flow
                        // goes straight to the roll.
                        if (!Simulator)
                            CheckValuesBeforeRoll();
                        else
                            CurrentState = EnumState.Roll;
                        break;
                    case EnumState.Roll:
                        // Resets the roll tracking so UpdateRoll takes the next valid distance as
                        // its start point.
                        RollScene = RollHtmlContainer.SceneEnum.Roll;
                        AxleListVisible = false;
                        RollVisible = true;
                        _startDistance = double.NaN;
                        _rollStarted = false;
                        _stop = false;

                        _forward = false;
                        // Asks EventControl to repeat distance requests until AbortRepeat. It uses
                        // side (EcSide)0 for right-hand drive and (EcSide)1 otherwise, and turns
                        // TargetValidation off.
                        _ec.RepeatRequest(new RequestModelDistance((EcSide)((_rightSteer) ? 0 : 1))
                        {
                            TargetValidation = false
                        });
                        break;
                    case EnumState.AfterRoll:
                        PressButtonRightVisible = true;
                        PressButtonLeftVisible = true;
                        // After the roll the counters count up from 1. HandleAfterRollMessage ends
                        // a side when its counter passes the axle count.
                        LeftHeadPosition = 1;
                        RightHeadPosition = 1;
                        RollVisible = false;
                        AxleListVisible = true;
                        break;
                    case EnumState.CheckValuesAfterRoll:
                        if (!Simulator)
                            CheckValuesAfterRoll();
                        else
                            CurrentState = EnumState.Done;
                        break;
                    case EnumState.Done:
                        // Results are computed and saved before power-off and before leaving the
                        // menu. A failure in CalculateSave therefore stops the steps that follow.
                        CalculateSave();
                        _ec.Request(new RequestModelPowerOff(EcSide.Both));
                        RollScene = RollHtmlContainer.SceneEnum.None;


                        LeaveMenu();

                        break;
                }
            }
        }
        /// <summary>
        /// Each press asks for one toe/camber/offset reading from the pressed side. Presses in
        /// other states are ignored.
        /// </summary>
        private void HandleButton(ButtonMessageModel button)
        {
            switch (CurrentState)
            {
                case EnumState.BeforeRoll:
                    _ec.Request(new RequestModelToeCamberOffset(button.Side));
                    break;
                case EnumState.Roll:
                    // The state changes before the request so its reply is routed to
                    // HandleAfterRollMessage. Stopping the repeated distance requests prevents
                    // more roll updates.
                    CurrentState = EnumState.AfterRoll;
                    _ec.AbortRepeat();
                    _ec.Request(new RequestModelToeCamberOffset(button.Side));
                    break;
                case EnumState.AfterRoll:
                    _ec.Request(new RequestModelToeCamberOffset(button.Side));
                    break;
            }
        }
        /// <summary>
        /// Stores one before-roll reading for its side and advances that side's counter. Example
        /// with 3 axles: new readings take the counter 3→2→1→0, and 0 becomes -1 and hides that
        /// side's press button. When both sides reach -1 the values are checked.
        /// </summary>
        private void HandleBeforeRollMessage(RequestModelToeCamberOffset message)
        {
            var measList = _leftMeasBefore;
            // A ref local, so decrements write straight into the chosen backing field without
            // raising PropertyChanged. The matching name is raised by hand below.
            ref int headPos = ref _leftHeadPosition;
            var headPosStr = "LeftHeadPosition";

            if (message.ReceivedSide == EcSide.Right)
            {
                measList = _rightMeasBefore;
                headPos = ref _rightHeadPosition;
                headPosStr = "RightHeadPosition";
            }


            // A repeat reading at about the same FrontDistance (within 0.2) replaces the old one
            // and does not move the counter. If nothing matches, Remove gets nothing to remove and
            // returns false, and the reading is added as new.
            if (measList.Count > 0)
            {
                if (measList.Remove(measList.Find((x) => System.Math.Abs(message.FrontDistance - x.FrontDistance) < 0.2)))
                {
                    measList.Add(message);
                    return;
                }
            }

            measList.Add(message);

            headPos--;

            // Only at zero does the side finish. The visibility checks use the properties, which
            // read the same fields the ref changed.
            if (headPos == 0)
            {
                headPos = -1;

                if (LeftHeadPosition == -1) PressButtonLeftVisible = false;
                if (RightHeadPosition == -1) PressButtonRightVisible = false;

            }


            OnPropertyChanged(headPosStr);

            // Both sides must be finished; one side alone keeps the state in BeforeRoll.
            if (_leftHeadPosition == -1 && _rightHeadPosition == -1)
            {
                CurrentState = EnumState.CheckValuesBeforeRoll;
            }
        }
        /// <summary>
        /// Same replace-or-add rule as before the roll, but the counter rises. Example with 3
        /// axles: 1→2→3→4, and 4 &gt; 3 becomes -1. Unlike the before-roll handler, the press
        /// buttons stay visible here.
        /// </summary>
        private void HandleAfterRollMessage(RequestModelToeCamberOffset message)
        {
            var measList = _leftMeasAfter;
            ref int headPos = ref _leftHeadPosition;
            var headPosStr = "LeftHeadPosition";

            if (message.ReceivedSide == EcSide.Right)
            {
                measList = _rightMeasAfter;
                headPos = ref _rightHeadPosition;
                headPosStr = "RightHeadPosition";
            }


            if (measList.Count > 0)
            {
                if (measList.Remove(measList.Find((x) => System.Math.Abs(message.FrontDistance - x.FrontDistance) < 0.2)))
                {
                    measList.Add(message);
                    return;
                }
            }

            measList.Add(message);

            headPos++;

            // Passing the axle count means this side now has one reading per axle.
            if (headPos > _axles.Count)
            {
                headPos = -1;

            }


            OnPropertyChanged(headPosStr);

            if (_leftHeadPosition == -1 && _rightHeadPosition == -1)
            {
                CurrentState = EnumState.CheckValuesAfterRoll;
            }
        }
        private void HandleRollMessage(RequestModelDistance message)
        {
            UpdateRoll(message.FrontDistance);
        }
        /// <summary>
        /// Turns each repeated distance reading into a roll scene and a display string. NaN shows
        /// "---" and changes nothing else. The first valid value becomes the start point. Movement
        /// beyond 0.15 from it starts the roll, and later samples update the remaining distance.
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

            // Detection samples return without updating Distance. Movements of 0.15 or less leave
            // _rollStarted false and are tested again on the next sample.
            if (!_rollStarted)
            {

                // Small wheels accept movement in either direction and go straight to the plain
                // distance display.
                if (_wheelDiameter < MIN_DIAMETER && System.Math.Abs(_startDistance - distance) > 0.15)
                {
                    _rollStarted = true;
                    RollScene = RollHtmlContainer.SceneEnum.Distance;

                }

                else if (_startDistance - distance > 0.15)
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
                return;
            }

            // With a small wheel, Distance shows how far the vehicle has moved from the start, in
            // the configured length unit with 2 decimals.
            if (_wheelDiameter < MIN_DIAMETER)
            {
                Distance = CALVENIA.Math.Lenght.Format(System.Math.Abs(distance - _startDistance), new LenghtUnit?(Global.HomeBaseConfiguration.UnitLenght), new int?(2));
            }
            else
            {
                // Half the wheel circumference, with the diameter divided by 1000. Example:
                // diameter 700 gives 700·π/2000 ≈ 1.0996.
                double rollLength = (double)_wheelDiameter * System.Math.PI / 2000.0;
                // Forward rolls reduce the reading, so the target lies below the start. Example:
                // start 5.0 forward with diameter 700 gives a target of about 3.9004.
                double targetDistance = _startDistance + (_forward ? -rollLength : rollLength);
                // A negative value means the reading must still rise, and a positive one that it
                // must still fall. Continuing the example, a reading of 4.2 leaves about +0.2996.
                double remaining = distance - targetDistance;
                // The sign is flipped for backward rolls, so the shown value is positive while the
                // target is still ahead in the chosen direction.
                Distance = CALVENIA.Math.Lenght.Format(_forward ? remaining : (-remaining), (LenghtUnit?)Global.HomeBaseConfiguration.UnitLenght, (int?)2);
                double tolerance = 0.1;
                // Within 0.1 of the target, the Stop scene and both press buttons are shown once.
                // A press then ends the roll through HandleButton.
                if (System.Math.Abs(remaining) < tolerance)
                {
                    if (!_stop)
                    {
                        _stop = true;
                        RollScene = RollHtmlContainer.SceneEnum.Stop;
                        PressButtonRightVisible = true;
                        PressButtonLeftVisible = true;
                    }


                }
                // Leaving the band by more than 0.11 resets _stop and shows which way to move.
                // Between 0.1 and 0.11 the scene is left unchanged, which avoids flicker at the
                // edge.
                if (remaining < -(tolerance + 0.01))
                {
                    _stop = false;
                    RollScene = RollHtmlContainer.SceneEnum.Backward;
                }
                if (remaining > tolerance + 0.01)
                {
                    _stop = false;
                    RollScene = RollHtmlContainer.SceneEnum.Forward;
                }
            }
        }

        /// <summary>
        /// Checks before-roll readings and then either continues to the roll or leaves the menu.
        /// Toe and camber of each reading and the left/right FrontDistance of each index pair go
        /// through SanityCheck. Every failure is logged before the user is asked once.
        /// </summary>
        private void CheckValuesBeforeRoll()
        {

            var leftList = _leftMeasBefore.OrderBy((x) => x.FrontDistance).ToArray();
            var rightList = _rightMeasBefore.OrderBy((x) => x.FrontDistance).ToArray();
            var leftAfterList = _leftMeasAfter.OrderBy((x) => x.FrontDistance).ToArray();
            var rightAfterList = _rightMeasAfter.OrderBy((x) => x.FrontDistance).ToArray();

            bool outOfBounds = false;
            double numericOutOfBounds = double.NaN;

            foreach (var item in leftList)
            {
                if (!SanityCheck.CheckSanityToe(item.Toe))
                {
                    LogError(string.Format("{0}:Values out of bounds(BeforeRoll):Toe-Left = {1}", this, item.Toe));
                    outOfBounds = true;
                }
                if (!SanityCheck.CheckSanityCamber(item.Camber))
                {
                    LogError(string.Format("{0}:Values out of bounds(BeforeRoll):Camber-Left = {1}", this, Angle.FromMillimetersPerMeter(item.Camber).ToStringDm()));
                    outOfBounds = true;
                }
            }
            foreach (var item in rightList)
            {
                if (!SanityCheck.CheckSanityToe(item.Toe))
                {
                    LogError(string.Format("{0}:Values out of bounds(BeforeRoll):Toe-Right = {1}", this, item.Toe));
                    outOfBounds = true;
                }
                if (!SanityCheck.CheckSanityCamber(item.Camber))
                {
                    LogError(string.Format("{0}:Values out of bounds(BeforeRoll):Camber-Right = {1}", this, Angle.FromMillimetersPerMeter(item.Camber).ToStringDm()));
                    outOfBounds = true;
                }
            }

            // Pairs the i-th nearest reading on each side after sorting. The right list is indexed
            // by the left list's length.
            for (int i = 0; i < leftList.Length; i++)
            {
                if (!SanityCheck.CheckSanityDistance(leftList[i].FrontDistance, rightList[i].FrontDistance))
                {
                    numericOutOfBounds = System.Math.Abs(leftList[i].FrontDistance - rightList[i].FrontDistance);
                    LogError(string.Format("{0}:Values out of bounds(BeforeRoll):Distance (Left - Right) = {1} >= 0.250", this, (numericOutOfBounds).ToString()));
                    outOfBounds = true;
                }
            }

            if (outOfBounds)
            {
                // Declining leaves the menu and keeps the state at CheckValuesBeforeRoll.
                // Accepting goes on as if the values were in range.
                if (!PromptValueOutOfBounds())
                {
                    LeaveMenu();
                }
                else
                {
                    CurrentState = EnumState.Roll;
                }
            }
            else
            {
                CurrentState = EnumState.Roll;

            }
        }
        /// <summary>
        /// Checks the after-roll readings for toe and camber. It also compares each axle's offset
        /// before and after the roll on each side, and the left/right FrontDistance of each
        /// after-roll pair. It then leaves the menu or moves on to Done, the same way as the
        /// before-roll check.
        /// </summary>
        private void CheckValuesAfterRoll()
        {
            var leftList = _leftMeasBefore.OrderBy((x) => x.FrontDistance).ToArray();
            var rightList = _rightMeasBefore.OrderBy((x) => x.FrontDistance).ToArray();
            var leftAfterList = _leftMeasAfter.OrderBy((x) => x.FrontDistance).ToArray();
            var rightAfterList = _rightMeasAfter.OrderBy((x) => x.FrontDistance).ToArray();

            bool outOfBounds = false;
            double numericOutOfBounds = double.NaN;

            foreach (var item in leftAfterList)
            {
                if (!SanityCheck.CheckSanityToe(item.Toe))
                {
                    LogError(string.Format("{0}:Values out of bounds(AfterRoll):Toe-Left = {1}", this, item.Toe));
                    outOfBounds = true;
                }
                if (!SanityCheck.CheckSanityCamber(item.Camber))
                {
                    LogError(string.Format("{0}:Values out of bounds(AfterRoll):Camber-Left = {1}", this, Angle.FromMillimetersPerMeter(item.Camber).ToStringDm()));
                    outOfBounds = true;
                }
            }
            foreach (var item in rightAfterList)
            {
                if (!SanityCheck.CheckSanityToe(item.Toe))
                {
                    LogError(string.Format("{0}:Values out of bounds(AfterRoll):Toe-Right = {1}", this, item.Toe));
                    outOfBounds = true;
                }
                if (!SanityCheck.CheckSanityCamber(item.Camber))
                {
                    LogError(string.Format("{0}:Values out of bounds(AfterRoll):Camber-Right = {1}", this, Angle.FromMillimetersPerMeter(item.Camber).ToStringDm()));
                    outOfBounds = true;
                }
            }
            // Offsets are compared per index between the before and after sorted lists. Both loops
            // run over the before-roll left list's length.
            for (int i = 0; i < leftList.Length; i++)
            {
                if (!SanityCheck.CheckSanityOffset(leftList[i].Offset, leftAfterList[i].Offset))
                {
                    LogError(string.Format("{0}:Values out of bounds(AfterRoll):Offset-Left = {1} > 100", this, System.Math.Abs(leftList[i].Offset - leftAfterList[i].Offset)));
                    outOfBounds = true;
                }

                if (!SanityCheck.CheckSanityOffset(rightList[i].Offset, rightAfterList[i].Offset))
                {
                    numericOutOfBounds = System.Math.Abs(rightList[i].Offset - rightAfterList[i].Offset);
                    LogError(string.Format("{0}:Values out of bounds(AfterRoll):Offset-Right = {1} > 100", this, numericOutOfBounds));
                    outOfBounds = true;
                }
            }

            for (int i = 0; i < leftList.Length; i++)
            {
                if (!SanityCheck.CheckSanityDistance(leftAfterList[i].FrontDistance, rightAfterList[i].FrontDistance))
                {
                    numericOutOfBounds = System.Math.Abs(leftAfterList[i].FrontDistance - rightAfterList[i].FrontDistance);
                    LogError(string.Format("{0}:Values out of bounds(AfterRoll):Distance(Left-Right) = {1} >= 0.250", this, (numericOutOfBounds).ToString()));
                    outOfBounds = true;
                }
            }

            if (outOfBounds)
            {
                if (!PromptValueOutOfBounds())
                {
                    LeaveMenu();
                }
                else
                {
                    CurrentState = EnumState.Done;
                }
            }
            else
            {
                CurrentState = EnumState.Done;

            }
        }
        /// <summary>
        /// Builds axle and wheel results from the four sorted reading lists and saves them. Each
        /// list must hold at least _axles.Count entries, and the head counters collect exactly that
        /// many per side. The before and after sets are averaged, after removing the axle-alignment
        /// and lane-change corrections.
        /// </summary>
        private void CalculateSave()
        {
            var leftList = _leftMeasBefore.OrderBy((x) => x.FrontDistance).ToArray();
            var rightList = _rightMeasBefore.OrderBy((x) => x.FrontDistance).ToArray();
            var leftAfterList = _leftMeasAfter.OrderBy((x) => x.FrontDistance).ToArray();
            var rightAfterList = _rightMeasAfter.OrderBy((x) => x.FrontDistance).ToArray();

            foreach (var value in leftList)
            {
                Global.Logger.Debug(String.Format(
                    "{0} LeftBefore: Toe = {1}, Camber = {2}, FrontDistance = {3}, Offset = {4} ",
                    this,
                    value.Toe,
                    value.Camber,
                    value.FrontDistance,
                    value.Offset));
            }

            foreach (var value in rightList)
            {
                Global.Logger.Debug(String.Format(
                    "{0} RightBefore: Toe = {1}, Camber = {2}, FrontDistance = {3}, Offset = {4} ",
                    this,
                    value.Toe,
                    value.Camber,
                    value.FrontDistance,
                    value.Offset));
            }

            foreach (var value in leftAfterList)
            {
                Global.Logger.Debug(String.Format(
                    "{0} LeftAfter: Toe = {1}, Camber = {2}, FrontDistance = {3}, Offset = {4} ",
                    this,
                    value.Toe,
                    value.Camber,
                    value.FrontDistance,
                    value.Offset));
            }

            foreach (var value in rightAfterList)
            {
                Global.Logger.Debug(String.Format(
                    "{0} RightAfter: Toe = {1}, Camber = {2}, FrontDistance = {3}, Offset = {4} ",
                    this,
                    value.Toe,
                    value.Camber,
                    value.FrontDistance,
                    value.Offset));
            }

            // Wheel lists run in parallel by axle index: wheelsNm holds left wheels and
            // wheelsMeasurement holds right wheels. Both the left and right wheel of each axle go
            // into SaveWheels together.
            List<Axle> axlesNm = new List<Axle>(),
                       axlesMeasurement = new List<Axle>();
            List<Wheel> wheelsNm = new List<Wheel>(),
                        wheelsMeasurement = new List<Wheel>();
            List<double> parallelismList = new List<double>();

            // Frame centre-line values come from the first entry of the global frame arrays and
            // are only used when no scales are on the vehicle.
            double frameCenterLineBeforeRoll = Global.FrameCenterLineBeforeRoll[0],
                frameFrontDistance = Global.FrameFrontDistance[0],
                frameFrontMiddle = Global.FrameFrontMiddle[0],
                alignAxle = 0.0,
                alignAxleAfterRoll = 0.0,
                laneChangeCorrection = 0.0;


            // With scales on the vehicle, alignAxle, alignAxleAfterRoll and laneChangeCorrection
            // all stay 0.
            if (!_orderDetail.UseScalesOnVehicle)
            {
                if (!_orderDetail.UseCentreLineTool)
                {
                    frameCenterLineBeforeRoll = 0.0;
                    frameFrontMiddle = 0.0;
                    frameFrontDistance = 0.0;
                }

                // NoValue markers count as 0 so they do not enter the arithmetic.
                if (frameCenterLineBeforeRoll == DbHandler.NoValue)
                    frameCenterLineBeforeRoll = 0.0;
                if (frameFrontMiddle == DbHandler.NoValue)
                    frameFrontMiddle = 0.0;
                if (frameFrontDistance == DbHandler.NoValue)
                    frameFrontDistance = 0.0;

                // Span and offset sums use the front-most (index 0) and rear-most (last axle)
                // readings. The sums are negated, so a positive offset gives a negative sum.
                double axleSpan = leftList[_axles.Count - 1].FrontDistance - leftList[0].FrontDistance,
                    rearOffsetSum = -1.0 * (double)(leftList[_axles.Count - 1].Offset + rightList[_axles.Count - 1].Offset),
                    frontOffsetSum = -1.0 * (double)(leftList[0].Offset + rightList[0].Offset);

                // Gives the axle-alignment slope, and 0 when front and rear share a FrontDistance.
                // Example: front offsets 10 and 6 give -16, rear 4 and 4 give -8, and span 2.0
                // gives (-16+8)/2/2 = -2.
                alignAxle = axleSpan != 0.0 ? (frontOffsetSum - rearOffsetSum) / axleSpan / 2.0 : 0.0;


                // Uses the after-roll offsets but keeps the before-roll span.
                rearOffsetSum = -1.0 * (double)(leftAfterList[_axles.Count - 1].Offset + rightAfterList[_axles.Count - 1].Offset);
                frontOffsetSum = -1.0 * (double)(leftAfterList[0].Offset + rightAfterList[0].Offset);
                alignAxleAfterRoll = axleSpan != 0.0 ? (frontOffsetSum - rearOffsetSum) / axleSpan / 2.0 : 0.0;


                // Only with the centre-line tool is the lane-change correction the difference
                // between the frame centre line and the measured alignment.
                if (_orderDetail.UseCentreLineTool)
                {
                    laneChangeCorrection = frameCenterLineBeforeRoll - alignAxle;

                }
            }


            // Before-adjustment results are stored with flag false. For the after-adjustment
            // branch below, they are stored with flag true.
            if (MeasureMode == Global.MeasurementMode.Before_Adjustement)
            {
                int index = 0;
                var criteriaFrames = DbHandler.Instance.GetCriteriaFrames();

                // The first criteria frame supplies existing axles and wheels, so at least one
                // criteria frame is required. Null results become empty lists, so new records are
                // appended.
                axlesNm = DbHandler.Instance.GetAxlesAndWheels(out wheelsNm, out wheelsMeasurement, false, criteriaFrames[0].FrameNumber);

                if (axlesNm == null)
                    axlesNm = new List<Axle>();
                if (wheelsNm == null)
                    wheelsNm = new List<Wheel>();
                if (wheelsMeasurement == null)
                    wheelsMeasurement = new List<Wheel>();

                double steerReference = double.NaN;

                // Axle criteria, the sorted readings and the wheel lists all share the same index,
                // so the criteria order must match the front-to-rear order of the sorted readings.
                foreach (AxleCriteria axleCriteria in _axles)
                {
                    Wheel leftWheel = wheelsNm.GetWheel(index);
                    Wheel rightWheel = wheelsMeasurement.GetWheel(index);
                    Axle axle = axlesNm.GetAxle(index, axleCriteria);
                    double toeBefore;
                    double toeAfter;
                    if (!_orderDetail.UseScalesOnVehicle)
                    {
                        if (_orderDetail.UseCentreLineTool)
                        {
                            // AxlePlay compares the measured axle middle with the frame centre
                            // line projected to this axle's FrontDistance. Without the tool and
                            // without scales, AxlePlay is left as loaded.
                            double measuredMiddle = ((double)(-1.0 * (double)leftList[index].Offset - (double)rightList[index].Offset)) / 2.0;
                            double frameMiddle = frameFrontMiddle + frameCenterLineBeforeRoll * (frameFrontDistance - (double)leftList[index].FrontDistance);
                            axle.AxlePlay = frameMiddle - measuredMiddle;
                        }
                    }
                    else
                    {
                        // With scales, AxlePlay is half of the left offset plus the scale width
                        // plus the right offset.
                        double scaleMiddle = ((double)leftList[index].Offset + Global.ScaleWidth + (double)rightList[index].Offset) / 2.0;
                        axle.AxlePlay = scaleMiddle;
                    }
                    // The left side subtracts the corrections and the right side adds them, so
                    // they cancel in the sum of both sides.
                    toeBefore = leftList[index].Toe - alignAxle;
                    toeAfter = leftAfterList[index].Toe - alignAxleAfterRoll;
                    toeBefore -= laneChangeCorrection;
                    toeAfter -= laneChangeCorrection;

                    leftWheel.FrontDistance = leftAfterList[index].FrontDistance;
                    // Toe is the before/after mean and runout is half their difference. Example:
                    // before 1.0 and after 1.4 give toe 1.2 and runout 0.2. Camber is averaged the
                    // same way.
                    leftWheel.Toe = (toeBefore + toeAfter) / 2.0;
                    leftWheel.ToeRunout = toeAfter - (toeBefore + toeAfter) / 2.0;
                    leftWheel.Camber = (leftList[index].Camber + leftAfterList[index].Camber) / 2.0;
                    leftWheel.CamberRunout = leftAfterList[index].Camber - (leftList[index].Camber + leftAfterList[index].Camber) / 2.0;

                    // A wheel with a database id replaces its slot; a new wheel is appended, on
                    // the assumption that the slots fill in index order.
                    if (leftWheel.WheelId > 0)
                        wheelsNm[index] = leftWheel;
                    else
                        wheelsNm.Add(leftWheel);

                    toeBefore = rightList[index].Toe + alignAxle;
                    toeAfter = rightAfterList[index].Toe + alignAxleAfterRoll;
                    toeBefore += laneChangeCorrection;
                    toeAfter += laneChangeCorrection;

                    rightWheel.FrontDistance = rightAfterList[index].FrontDistance;
                    rightWheel.Toe = (toeBefore + toeAfter) / 2.0;
                    rightWheel.ToeRunout = toeAfter - (toeBefore + toeAfter) / 2.0;
                    rightWheel.Camber = (rightList[index].Camber + rightAfterList[index].Camber) / 2.0;
                    rightWheel.CamberRunout = rightAfterList[index].Camber - (rightList[index].Camber + rightAfterList[index].Camber) / 2.0;

                    if (rightWheel.WheelId > 0)
                        wheelsMeasurement[index] = rightWheel;
                    else
                        wheelsMeasurement.Add(rightWheel);

                    // OutOfSquare is half the right-minus-left corrected toe.
                    axle.OutOfSquare = (rightWheel.Toe - leftWheel.Toe) / 2.0;

                    // Every Drive or Steer axle resets the steer reference. With a single-sided
                    // steerbox it is the toe of the drive-side wheel; otherwise it is the axle's
                    // OutOfSquare. Later axles are compared against the latest reference.
                    if ((AxleTypes)axle.AxleType == AxleTypes.Drive || (AxleTypes)axle.AxleType == AxleTypes.Steer)
                    {
                        if (_siglesidedSteerbox)
                        {
                            steerReference = (rightWheel.ToeCentrePoint = (leftWheel.ToeCentrePoint = (_rightSteer ? rightWheel.Toe : leftWheel.Toe)));
                        }
                        else
                        {
                            leftWheel.ToeCentrePoint = (rightWheel.Toe - leftWheel.Toe) / 2.0;
                            rightWheel.ToeCentrePoint = (rightWheel.Toe - leftWheel.Toe) / 2.0;
                            steerReference = axle.OutOfSquare;
                        }
                    }
                    // OutOfSquare values of these axle types feed the parallelism figure, saved as
                    // max minus min.
                    switch ((AxleTypes)axle.AxleType)
                    {
                        case AxleTypes.Steer:
                        case AxleTypes.StubAxleSteer:
                        case AxleTypes.RearAxleAdjustable:
                        case AxleTypes.RearAxlewithoutSteeringStopA:
                        case AxleTypes.RearAxlewithoutSteeringStopB:
                        case AxleTypes.RearAxlewithoutSteeringAdjustable:
                        case AxleTypes.RearAxleAdjustableAllWheelSteer:
                            parallelismList.Add(axle.OutOfSquare);
                            break;
                    }

                    // TwinSteer is set only once a reference exists, so listed axles before the
                    // first Drive or Steer axle keep their loaded value. In the non-single-sided
                    // case the reference axle itself gets 0.
                    switch ((AxleTypes)axle.AxleType)
                    {
                        case AxleTypes.Tag:
                        case AxleTypes.TagRight:
                        case AxleTypes.Steer:
                        case AxleTypes.Drive:
                            if (!double.IsNaN(steerReference))
                            {
                                if (_siglesidedSteerbox)
                                {
                                    axle.TwinSteer = (double)(steerReference - (_rightSteer ? rightWheel.Toe : leftWheel.Toe));
                                }
                                else
                                {
                                    axle.TwinSteer = steerReference - axle.OutOfSquare;
                                }
                            }
                            break;
                    }

                    // TotalToe uses the raw toes, half the sum of all four readings, so the
                    // alignment corrections do not affect it.
                    axle.TotalToe = (leftList[index].Toe + leftAfterList[index].Toe + (rightList[index].Toe + rightAfterList[index].Toe)) / 2.0;

                    if (axle.AxleId > 0)
                        axlesNm[index] = axle;
                    else
                        axlesNm.Add(axle);
                    index++;
                }

                var axlesNm2 = new List<Axle>();

                // Saves the same axles, centre line and parallelism for each criteria frame.
                // axlesNm2 keeps the axles returned by the last frame's save, and their ids are
                // used for the wheels. Parallelism needs at least two contributing axles.
                foreach (var criteriaframe in criteriaFrames)
                {
                    axlesNm2 = DbHandler.Instance.SaveAxles(axlesNm, false, criteriaframe.FrameNumber);

                    DbHandler.Instance.SaveCenterLine(criteriaframe.FrameNumber, alignAxleAfterRoll + laneChangeCorrection);

                    if (parallelismList.Count > 1)
                    {
                        DbHandler.Instance.SaveParallelism(criteriaframe.FrameNumber, false, parallelismList.Max() - parallelismList.Min());
                    }
                }

                // Wheels are saved against the saved axle ids by position, so the returned list
                // order must match the wheel lists.
                index = 0;

                foreach (Axle savedAxle in axlesNm2)
                {
                    DbHandler.Instance.SaveWheels(savedAxle.AxleId, wheelsNm[index], wheelsMeasurement[index]);
                    index++;
                }

                // If the first frame has no after-adjustment axles yet, placeholder axles and
                // wheels marked as unmeasured are created from the criteria and saved with flag
                // true.
                var axlesNmtest = DbHandler.Instance.GetAxles(true, criteriaFrames[0].FrameNumber);

                if (axlesNmtest == null || !axlesNmtest.Any())
                {
                    wheelsNm.Clear();
                    wheelsMeasurement.Clear();
                    foreach (AxleCriteria axleCriteria in _axles)
                    {
                        Wheel emptyLeftWheel = new Wheel();
                        Wheel emptyRightWheel = new Wheel();
                        DbHandler.Instance.NoMeasureWheel(ref emptyLeftWheel);
                        DbHandler.Instance.NoMeasureWheel(ref emptyRightWheel);
                        wheelsNm.Add(emptyLeftWheel);
                        wheelsMeasurement.Add(emptyRightWheel);
                        Axle emptyAxle = new Axle();
                        DbHandler.Instance.NoMeasureAxle(ref emptyAxle);
                        emptyAxle.AxleNumber = axleCriteria.AxleNumber;
                        emptyAxle.AxleType = axleCriteria.AxleType;
                        emptyAxle.Driven = axleCriteria.Driven;
                        axlesMeasurement.Add(emptyAxle);
                        index++;
                    }

                    var axlesMeasurement2 = new List<Axle>();

                    foreach (var criteriaframe in criteriaFrames)
                    {
                        axlesMeasurement2 = DbHandler.Instance.SaveAxles(axlesMeasurement, true, criteriaframe.FrameNumber);
                    }


                    index = 0;
                    foreach (Axle savedEmptyAxle in axlesMeasurement2)
                    {
                        DbHandler.Instance.SaveWheels(savedEmptyAxle.AxleId, wheelsNm[index], wheelsMeasurement[index]);
                        index++;
                    }
                }
            }
            else
            {
                // After-adjustment branch: the same calculation as above, but it loads and saves
                // axles with flag true and does not create placeholders.
                int index = 0;
                var criteriaFrames = DbHandler.Instance.GetCriteriaFrames();

                axlesMeasurement = DbHandler.Instance.GetAxlesAndWheels(out wheelsNm, out wheelsMeasurement, true, criteriaFrames[0].FrameNumber);

                if (axlesMeasurement == null)
                    axlesMeasurement = new List<Axle>();
                if (wheelsNm == null)
                    wheelsNm = new List<Wheel>();
                if (wheelsMeasurement == null)
                    wheelsMeasurement = new List<Wheel>();

                double steerReference = double.NaN;

                foreach (AxleCriteria axleCriteria in _axles)
                {
                    Wheel leftWheel = wheelsNm.GetWheel(index);
                    Wheel rightWheel = wheelsMeasurement.GetWheel(index);
                    Axle axle = axlesMeasurement.GetAxle(index, axleCriteria);
                    double toeBefore;
                    double toeAfter;
                    if (!_orderDetail.UseScalesOnVehicle)
                    {
                        if (_orderDetail.UseCentreLineTool)
                        {
                            double measuredMiddle = ((double)(-1.0 * (double)leftList[index].Offset - rightList[index].Offset)) / 2.0;
                            double frameMiddle = frameFrontMiddle + frameCenterLineBeforeRoll * (frameFrontDistance - (double)leftList[index].FrontDistance);
                            axle.AxlePlay = frameMiddle - measuredMiddle;
                        }
                    }
                    else
                    {
                        double scaleMiddle = ((double)leftList[index].Offset + Global.ScaleWidth + (double)rightList[index].Offset) / 2.0;
                        axle.AxlePlay = scaleMiddle;
                    }

                    toeBefore = leftList[index].Toe - alignAxle;
                    toeAfter = leftAfterList[index].Toe - alignAxleAfterRoll;
                    toeBefore -= laneChangeCorrection;
                    toeAfter -= laneChangeCorrection;

                    leftWheel.FrontDistance = leftAfterList[index].FrontDistance;
                    leftWheel.Toe = (toeBefore + toeAfter) / 2.0;
                    leftWheel.ToeRunout = toeAfter - (toeBefore + toeAfter) / 2.0;
                    leftWheel.Camber = (leftList[index].Camber + leftAfterList[index].Camber) / 2.0;
                    leftWheel.CamberRunout = leftAfterList[index].Camber - (leftList[index].Camber + leftAfterList[index].Camber) / 2.0;

                    if (leftWheel.WheelId > 0)
                        wheelsNm[index] = leftWheel;
                    else
                        wheelsNm.Add(leftWheel);
                    toeBefore = rightList[index].Toe + alignAxle;
                    toeAfter = rightAfterList[index].Toe + alignAxleAfterRoll;
                    toeBefore += laneChangeCorrection;
                    toeAfter += laneChangeCorrection;

                    rightWheel.FrontDistance = rightAfterList[index].FrontDistance;
                    rightWheel.Toe = (toeBefore + toeAfter) / 2.0;
                    rightWheel.ToeRunout = toeAfter - (toeBefore + toeAfter) / 2.0;
                    rightWheel.Camber = (rightList[index].Camber + rightAfterList[index].Camber) / 2.0;
                    rightWheel.CamberRunout = rightAfterList[index].Camber - (rightList[index].Camber + rightAfterList[index].Camber) / 2.0;

                    if (rightWheel.WheelId > 0)
                        wheelsMeasurement[index] = rightWheel;
                    else
                        wheelsMeasurement.Add(rightWheel);
                    axle.OutOfSquare = (rightWheel.Toe - leftWheel.Toe) / 2.0;

                    if ((AxleTypes)axle.AxleType == AxleTypes.Drive || (AxleTypes)axle.AxleType == AxleTypes.Steer)
                    {
                        if (_siglesidedSteerbox)
                        {
                            steerReference = (rightWheel.ToeCentrePoint = (leftWheel.ToeCentrePoint = (_rightSteer ? rightWheel.Toe : leftWheel.Toe)));
                        }
                        else
                        {
                            leftWheel.ToeCentrePoint = (rightWheel.Toe - leftWheel.Toe) / 2.0;
                            rightWheel.ToeCentrePoint = (rightWheel.Toe - leftWheel.Toe) / 2.0;
                            steerReference = axle.OutOfSquare;
                        }
                    }
                    switch ((AxleTypes)axle.AxleType)
                    {
                        case AxleTypes.Steer:
                        case AxleTypes.StubAxleSteer:
                        case AxleTypes.RearAxleAdjustable:
                        case AxleTypes.RearAxlewithoutSteeringStopA:
                        case AxleTypes.RearAxlewithoutSteeringStopB:
                        case AxleTypes.RearAxlewithoutSteeringAdjustable:
                        case AxleTypes.RearAxleAdjustableAllWheelSteer:
                            parallelismList.Add(axle.OutOfSquare);
                            break;
                    }
                    switch ((AxleTypes)axle.AxleType)
                    {
                        case AxleTypes.Tag:
                        case AxleTypes.TagRight:
                        case AxleTypes.Steer:
                        case AxleTypes.Drive:
                            if (!double.IsNaN(steerReference))
                            {
                                if (_siglesidedSteerbox)
                                {
                                    axle.TwinSteer = (double)(steerReference - (_rightSteer ? rightWheel.Toe : leftWheel.Toe));
                                }
                                else
                                {
                                    axle.TwinSteer = steerReference - axle.OutOfSquare;
                                }
                            }
                            break;
                    }
                    axle.TotalToe = (leftList[index].Toe + leftAfterList[index].Toe + (rightList[index].Toe + rightAfterList[index].Toe)) / 2.0;

                    if (axle.AxleId > 0)
                        axlesMeasurement[index] = axle;
                    else
                        axlesMeasurement.Add(axle);

                    index++;
                }

                // Criteria frames are read again before saving; the first fetch only chose the
                // frame to load from.
                criteriaFrames = DbHandler.Instance.GetCriteriaFrames();

                var axlesMeasurement2 = new List<Axle>();

                foreach (var criteriaFrame in criteriaFrames)
                {
                    axlesMeasurement2 = DbHandler.Instance.SaveAxles(axlesMeasurement, true, criteriaFrame.FrameNumber);

                    DbHandler.Instance.SaveCenterLine(criteriaFrame.FrameNumber, alignAxleAfterRoll + laneChangeCorrection);

                    if (parallelismList.Count > 1)
                    {
                        DbHandler.Instance.SaveParallelism(criteriaFrame.FrameNumber, true, parallelismList.Max() - parallelismList.Min());
                    }
                }

                index = 0;
                foreach (Axle savedAxle in axlesMeasurement2)
                {
                    DbHandler.Instance.SaveWheels(savedAxle.AxleId, wheelsNm[index], wheelsMeasurement[index]);
                    index++;
                }

            }
            // The global offset lists are rebuilt from the after-roll readings, ordered by
            // FrontDistance with the left and right lists indexed alike.
            Global.LeftOffset.Clear();
            Global.RightOffset.Clear();

            foreach (RequestModelToeCamberOffset leftMeasurement in leftAfterList)
            {
                Global.LeftOffset.Add(leftMeasurement.Offset);
            }
            foreach (RequestModelToeCamberOffset rightMeasurement in rightAfterList)
            {
                Global.RightOffset.Add(rightMeasurement.Offset);
            }

        }
        /// <summary>
        /// Switches to the main menu through the control's dispatcher, so it can be called from
        /// event handlers on any thread.
        /// </summary>
        private void LeaveMenu()
        {
            Dispatcher.Invoke(() => MenuBase.ActivateMenu(MenuBase.MenuEnum.Main));
        }
        #endregion

        private void HomeTile_Click(object sender, EventArgs e)
        {
            LeaveMenu();
        }

        /// <summary>
        /// Simulates a press with the current left head position minus one and 0 as the second
        /// argument. Example: LeftHeadPosition 3 passes 2.
        /// </summary>
        private void OKTile_Click(object sender, EventArgs e)
        {
            _ec.SimulateButtonPressed(LeftHeadPosition - 1, 0);
        }

        /// <summary>
        /// Same as the left tile but uses RightHeadPosition and 1.
        /// </summary>
        private void OKTile2_Click(object sender, EventArgs e)
        {
            _ec.SimulateButtonPressed(RightHeadPosition - 1, 1);
        }

        /// <summary>
        /// Workflow steps used by the CurrentState setter. The numeric order does not follow the
        /// step order, and nothing compares the values.
        /// </summary>
        enum EnumState
        {
            Idle,
            BeforeRoll,
            Roll,
            AfterRoll,
            CheckValuesBeforeRoll,
            CheckValuesAfterRoll,
            Done
        }


        /// <summary>
        /// Asks at most once per activation. After the user accepts, it returns true at once. The
        /// dialog runs on the dispatcher thread, and the answer is stored as the new flag.
        /// </summary>
        public bool PromptValueOutOfBounds()
        {
            if (_allowContinueWhenOutOfBounds)
            {
                return true;
            }

            bool allowContinue = Dispatcher.Invoke(() => SanityCheck.ShowValueOutOfBoundsMessage(this));
            _allowContinueWhenOutOfBounds = allowContinue;
            return allowContinue;
        }
        private void LogError(string error)
        {
            Global.Logger.Error(error);
        }

        /// <summary>
        /// When the control is hidden it returns to Idle, detaches from and disposes the
        /// EventControl, and clears the head counters and roll scene. A later Activate builds
        /// everything again.
        /// </summary>
        private void MeasureMenu_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            if (!(bool)e.NewValue)
            {
                SteeringLockVisible = false;
                CurrentState = EnumState.Idle;
                // Handlers are removed before Dispose so no event reaches this control afterwards.
                _ec.OnRequest -= Ec_OnRequest;
                _ec.OnButton -= Ec_OnButton;
                _ec.Dispose();
                LeftHeadPosition = -1;
                RightHeadPosition = -1;
                RollScene = RollHtmlContainer.SceneEnum.None;
            }
        }

    }
}
