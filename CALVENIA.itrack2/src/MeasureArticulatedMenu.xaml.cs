/*
 * Runs a step-by-step wheel alignment measurement for an articulated vehicle and stores the
 * results per axle and per frame. Activate resets the reading lists and wires up an EventControl.
 * Its button events send requests, and its replies are routed by the current state: two
 * articulation-joint readings, then one toe/camber/offset reading per axle and side before a
 * half-turn roll, a polled distance during the roll, and one reading per axle and side after it.
 * Each state change also sets the bound visibility, scene and head-position properties that drive
 * the view. Reaching Done powers the heads off and CalculateSave combines the before and after
 * readings into corrected wheel and frame values through DbHandler. Hiding the control returns it
 * to Idle and disposes the EventControl, so Activate must run again before the next measurement.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.itrack2.Persistance;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using CALVENIA.itrack2.MeasureControl;
using CALVENIA.itrack2.ResourcePlayers;
using CALVENIA.itrack2.Interfaces;
using CALVENIA.Math;
using static CALVENIA.itrack2.ResourcePlayers.PressButtonHtmlContainer;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using CALVENIA.itrack2.MeasureControl.RequestModels;
using CALVENIA.itrack2.Properties;
using CALVENIA.itrack2.ResourcePlayers;
using VectorAxleList;

namespace CALVENIA.itrack2
{
    /// <summary>
    /// Interaction logic for MeasureArticulated.xaml
    /// </summary>
    public partial class MeasureArticulatedMenu : UserControl,Interfaces.IView, INotifyPropertyChanged
    {
        /// <summary>
        /// Loaded in Activate. Its UseScalesOnVehicle, ScalesIsReverse and SinglesidedSteerbox
        /// flags configure the EventControl and choose how the toe centre point is set.
        /// </summary>
        OrderDetail _orderDetail = null;
        public EventControl Ec { get; set; }


        /// <summary>
        /// Read from the database in Activate. Values below MIN_DIAMETER switch UpdateRoll to plain
        /// displacement display instead of tracking toward a half-turn target.
        /// </summary>
        int _wheelDiameter = -1;
        int _CurrentLeftWheel = 0;
        int _CurrentRightWheel = 0;
        bool _RightSteer = false;
        const int MIN_DIAMETER = 100;
        /// <summary>
        /// NaN marks that no valid distance has arrived yet in the current roll; the Roll state
        /// entry resets it, and the first valid reading becomes the reference.
        /// </summary>
        double _startDistance = double.NaN;

        /// <summary>
        /// _rollStarted is set once the first movement beyond 0.15 is detected. _stop keeps the
        /// stop scene and buttons from being reapplied on every sample inside the tolerance.
        /// _forward records the initial direction and picks the sign of the target offset.
        /// </summary>
        bool _rollStarted = false;
        bool _stop = false;
        bool _forward = false;

        /// <summary>
        /// Readings collected per side before and after the roll. They are unsorted while
        /// collecting and are sorted by FrontDistance in CalculateSave, so index i pairs with
        /// Axles[i].
        /// </summary>
        List<RequestModelToeCamberOffset> _leftBefore = null;
        List<RequestModelToeCamberOffset> _rightBefore = null;
        List<RequestModelToeCamberOffset> _leftAfter = null;
        List<RequestModelToeCamberOffset> _rightAfter = null;
        /// <summary>
        /// Holds the two articulation-joint tool readings; their FrontDistance midpoint becomes the
        /// articulation point used in CalculateSave.
        /// </summary>
        List<RequestModelToeExt> _artJoint = null;

        /// <summary>
        /// Order matters: HandleArtJointMessage advances with CurrentState += 1, which relies on
        /// BeforeRoll directly following ArtJoint.
        /// </summary>
        enum EnumState
        {
            Idle,
            ArtJoint,
            BeforeRoll,
            Roll,
            AfterRoll,
            Done
        }


        EnumState _currentState = EnumState.Idle;
        public bool Simulator { get => _Simulator; set { _Simulator = value;  OnPropertyChanged(); } }
        bool _Simulator;
        public ScaleIndicatorType ScaleIndicator { get => Global.ScaleIndicator; }
        public object Translate { get => Global.LanguageService.Translate; }
        public bool PressButtonLeftVisible { get => _PressButtonLeftVisible; set { _PressButtonLeftVisible = value; OnPropertyChanged(); } }
        public bool PressButtonRightVisible { get => _PressButtonRightVisible; set { _PressButtonRightVisible = value;  OnPropertyChanged(); } }
        bool _PressButtonLeftVisible = false;
        bool _PressButtonRightVisible = false;
        public PressButtonHtmlContainer.SceneType PressButtonScene { get => _PressButtonScene; set { _PressButtonScene = value;  OnPropertyChanged(); } }
        PressButtonHtmlContainer.SceneType _PressButtonScene;
        public bool RollVisible { get => _RollVisible; set { _RollVisible = value;  OnPropertyChanged(); } }
        public RollHtmlContainer.SceneEnum RollScene { get => _RollScene; set { _RollScene = value;  OnPropertyChanged(); } }
        public bool VehicleVisible { get => _VehicleVisible; set { _VehicleVisible = value;  OnPropertyChanged(); } }
        public bool SteeringLockVisible { get => _SteeringLockVisible; set { _SteeringLockVisible = value;  OnPropertyChanged(); } }
        RollHtmlContainer.SceneEnum _RollScene;
        bool _RollVisible = false;
        bool _VehicleVisible = false;
        bool _SteeringLockVisible = false;

        public Global.MeasurementMode MeasureMode { get => _MeasureMode; set{ _MeasureMode = value ; OnPropertyChanged(); } }
        Global.MeasurementMode _MeasureMode;

        public int LeftHeadPosition { get =>_leftHeadPosition ;  set { _leftHeadPosition= value ; OnPropertyChanged(); } }
        public int RightHeadPosition { get =>_rightHeadPosition; set { _rightHeadPosition = value; OnPropertyChanged(); } }
        int _leftHeadPosition= -1;
        int _rightHeadPosition = -1;
        public string Distance { get => _Distance; set { _Distance = value ;OnPropertyChanged(); } }
        string _Distance;
        public bool TowerAngleVisible { get => _TowerAngleVisible;  set { _TowerAngleVisible=value;OnPropertyChanged();} }
        bool _TowerAngleVisible = false;
        public double TowerAngle { get => _TowerAngle;  set { _TowerAngle =value;OnPropertyChanged(); } }
        double _TowerAngle;

        public ResourcePlayers.ArticulatedHtmlContainer.ToolType ToolType { get => _ToolType; set {_ToolType =value ;OnPropertyChanged(); }}
        ResourcePlayers.ArticulatedHtmlContainer.ToolType _ToolType;
        public int ToolPosition { get => _ToolPosition;  set { _ToolPosition = value; OnPropertyChanged(); } }
        int _ToolPosition;

        public bool AxleListVisible { get => _AxleListVisible;  set { _AxleListVisible=value;OnPropertyChanged();} }
        bool _AxleListVisible = false;
        public List<AxleItem> AxleList { get => _axleList;  set { _axleList = value;OnPropertyChanged(); } }
        List<AxleItem> _axleList;
        /// <summary>
        /// Setting the axle criteria also rebuilds AxleList for the view, looking up each axle's
        /// frame number and the drive-side flag. The private getter feeds head-position limits and
        /// the save loops, so Axles must be assigned before the BeforeRoll state is entered.
        /// </summary>
        public List<AxleCriteria> Axles 
        {
            private get => _axles; 
            set
            {
                _axles = value;
                bool RightHandDrive = DbHandler.Instance.IsRightHandDrive();
                List<AxleItem> tempList = new List<AxleItem>();
                foreach(AxleCriteria ac in _axles)
                {
                    int frameNumber = Persistance.DbHandler.Instance.GetCriteriaFrame(ac.FrameCriteriaId).FrameNumber;
                    tempList.Add(new AxleItem() { type = ac.AxleType, driven = ac.Driven, rightSteer = RightHandDrive, frameNumber = frameNumber  });
                }
                AxleList = tempList;
            }
        }  
        List<AxleCriteria> _axles;

        public MeasureArticulatedMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Prepares a fresh measurement: it clears every reading list, reloads order, steering side
        /// and wheel diameter, and creates a new EventControl with both handlers attached. Entering
        /// ArtJoint last makes the state setter apply that step's view settings.
        /// </summary>
        public void Activate()
        {

            // The null-conditional chain falls back to false when head 0 is null.
            Simulator = Global.CommunicationHead[0]?.Simulator ?? false;
            _orderDetail = DbHandler.Instance.CurrentOrderDetail;
            _RightSteer = DbHandler.Instance.IsRightHandDrive();
            _wheelDiameter = DbHandler.Instance.GetWheelDiameter();
            _leftBefore = new List<RequestModelToeCamberOffset>();
            _rightBefore = new List<RequestModelToeCamberOffset>();
            _leftAfter = new List<RequestModelToeCamberOffset>();
            _rightAfter = new List<RequestModelToeCamberOffset>();
            _artJoint = new List<RequestModelToeExt>();
            _CurrentLeftWheel = 0;
            _CurrentRightWheel = 0;

            var Frame = DbHandler.Instance.GetCurrentFrame(false);
            // A stored horizontal reference above DbHandler.NoValue means this run is saved as an
            // after-adjustment measurement; otherwise it counts as before-adjustment.
            if (Frame != null && Frame.HorsiontalRef > DbHandler.NoValue)
            {
                MeasureMode = Global.MeasurementMode.After_Adjustement;
            }
            else
            {
                MeasureMode = Global.MeasurementMode.Before_Adjustement;
            }
            SteeringLockVisible = true;
            TowerAngleVisible = false;
            // Reset here, then set to 1 by the ArtJoint state entry below and incremented for each
            // accepted joint reading.
            ToolPosition = -1;

            Ec = new EventControl();
            Ec.UseSmallScales = _orderDetail.UseScalesOnVehicle;
            Ec.ScalesIsReversed = _orderDetail.ScalesIsReverse;
            Ec.OnButton += Ec_OnButton;
            Ec.OnRequest += Ec_OnRequest;
            // Entering ArtJoint runs the setter's case only if the state was not already ArtJoint;
            // hiding the control sets Idle, so a normal re-activation always triggers it.
            CurrentState = EnumState.ArtJoint;
            Ec.SimSet(-2, 1);
        }

        /// <summary>
        /// Turns a head button press into a measurement request matching the current step. Idle and
        /// Done ignore presses.
        /// </summary>
        private void Ec_OnButton(object sender, ButtonMessageModel e)
        {
            switch (CurrentState)
            {
                case EnumState.ArtJoint:
                    Ec.Request(new RequestModelToeExt(e.Side));
                    break;
                case EnumState.BeforeRoll:
                    Ec.Request(new RequestModelToeCamberOffset(e.Side));
                    break;
                // The state switches before the request is sent so that the reply is routed to
                // HandleAfterRollMessage. AbortRepeat stops the distance polling started on
                // entering Roll.
                case EnumState.Roll:
                    CurrentState = EnumState.AfterRoll;
                    Ec.AbortRepeat();
                    Ec.Request(new RequestModelToeCamberOffset(e.Side));
                    break;
                case EnumState.AfterRoll:
                    Ec.Request(new RequestModelToeCamberOffset(e.Side));
                    break;
            }
        }

        /// <summary>
        /// Dispatches EventControl replies to the handler for the current state. Replies of another
        /// type are dropped, for example a late distance reply arriving after the switch to
        /// AfterRoll.
        /// </summary>
        private void Ec_OnRequest(object sender, RequestModelBase e)
        {
            switch (CurrentState)
            {
                case EnumState.ArtJoint:
                    if (e is not RequestModelToeExt r)
                    {
                        return;
                    }

                    HandleArtJointMessage(r);
                    break;

                case EnumState.BeforeRoll:
                    if (e is not RequestModelToeCamberOffset r2)
                    {
                        return;
                    }

                    HandleBeforeRollMessage(r2);
                    break;

                case EnumState.AfterRoll:
                    if (e is not RequestModelToeCamberOffset r5)
                    {
                        return;
                    }

                    HandleAfterRollMessage(r5);
                    break;

                case EnumState.Roll:
                    if (e is not RequestModelDistance r3)
                    {
                        return;
                    }

                    HandleRollMessage(r3);
                    break;
            }
        }

        /// <summary>
        /// The setter ignores a repeated value; otherwise it applies that step's view properties
        /// and side effects. Idle has no case and only stores the value.
        /// </summary>
        private EnumState CurrentState 
        {
            get => _currentState;
            set 
            { 
                if(value == _currentState) return;
                _currentState = value;
                Console.WriteLine("Current state = " + value);
                switch (value)
                {
                    case EnumState.ArtJoint:
                        PressButtonRightVisible = false;
                        PressButtonScene = PressButtonHtmlContainer.SceneType.BusTool;
                        PressButtonLeftVisible = true;
                        ToolType = ArticulatedHtmlContainer.ToolType.BusTool;
                        ToolPosition = 1;
                        VehicleVisible = true;
                        AxleListVisible = false;
                        RollVisible = false;
                        break;
                    case EnumState.BeforeRoll:
                        // Head power is switched on for both sides at the start of wheel readings
                        // and switched off again in the Done case.
                        Ec.Request(new RequestModelPowerOn(EcSide.Both));
                        PressButtonScene = PressButtonHtmlContainer.SceneType.WheelAdapter;
                        PressButtonRightVisible = true;
                        PressButtonLeftVisible = true;
                        // Head positions count down from the axle count to zero in
                        // HandleBeforeRollMessage, one per accepted reading on that side.
                        LeftHeadPosition = Axles.Count;
                        RightHeadPosition = Axles.Count;
                        RollVisible = false;
                        AxleListVisible = true;
                        VehicleVisible = false;
                        break;
                    case EnumState.Roll:
                        RollScene = RollHtmlContainer.SceneEnum.Roll;
                        AxleListVisible = false;
                        RollVisible = true;
                        _startDistance = double.NaN;
                        _rollStarted = false;
                        _stop = false; 
                        _forward= false;
                        // Distance is polled on one head only: the left when the vehicle is
                        // right-hand drive, otherwise the right. Target validation is turned off
                        // for these samples.
                        Ec.RepeatRequest(new RequestModelDistance(_RightSteer ? EcSide.Left : EcSide.Right) { TargetValidation = false });

                        break;
                    case EnumState.AfterRoll:
                        // After the roll, head positions count up from 1 to the axle count in
                        // HandleAfterRollMessage.
                        LeftHeadPosition = 1;
                        RightHeadPosition = 1;
                        RollVisible = false;
                        PressButtonRightVisible = true;
                        PressButtonLeftVisible = true;
                        AxleListVisible= true;
                        break;
                    // Done saves the results and leaves the menu. CalculateSave also calls
                    // LeaveMenu at its end.
                    case EnumState.Done:
                        Ec.Request(new RequestModelPowerOff(EcSide.Both));
                        CalculateSave();
                        RollScene= RollHtmlContainer.SceneEnum.None;
                        LeaveMenu();
                        break;
                }
            }
        }

        /// <summary>
        /// Collects articulation-joint readings. Outside the simulator, a reading within 0.2 of an
        /// already stored FrontDistance replaces that entry without counting as a new position. The
        /// second accepted reading resets the EventControl and advances to BeforeRoll.
        /// </summary>
        private void HandleArtJointMessage(RequestModelToeExt r)
        {
            if (!Simulator)
            {
                if (_artJoint.Count > 0)
                {
                    // When no stored reading matches, Find yields null and Remove returns false,
                    // so the reading falls through and is counted as new.
                    if (_artJoint.Remove(_artJoint.Find(x => System.Math.Abs(r.FrontDistance - x.FrontDistance) < 0.2)))
                    {
                        _artJoint.Add(r);
                        return;
                    }
                }

                _artJoint.Add(r);
                ToolPosition++;
                if (_artJoint.Count >= 2)
                {
                    Ec.Reset();
                    // Enum arithmetic: ArtJoint + 1 is BeforeRoll.
                    CurrentState += 1;
                }
            }
            else
            {
                _artJoint.Add(r);
                ToolPosition++;
                if (_artJoint.Count >= 2)
                {
                    Ec.Reset();
                    CurrentState += 1;
                }
            }
        }

        /// <summary>
        /// Adds a before-roll reading to the list for the side it came from and counts that side's
        /// head position down. Example with 3 axles: 3, 2, 1, then 0, which is rewritten to -1 and
        /// hides that side's button; once both sides are at -1 the roll step starts.
        /// </summary>
        private void HandleBeforeRollMessage(RequestModelToeCamberOffset message)
        {
            List<RequestModelToeCamberOffset> sideList = _leftBefore;
            // The ref local points at the backing field, so the decrement below bypasses the
            // property setter; that is why OnPropertyChanged is raised by name afterwards.
            ref int position = ref _leftHeadPosition;
            string prop = nameof(LeftHeadPosition);
            if (message.ReceivedSide == EcSide.Right) { 
                sideList = _rightBefore;
                position= ref _rightHeadPosition;
                prop = nameof(RightHeadPosition);
            }
            if (!Simulator)
            {
                if (sideList.Count > 0)
                {
                    // A reading at nearly the same FrontDistance (within 0.2) as one already
                    // stored on this side replaces it and leaves the head position unchanged, so
                    // repeated presses on one wheel do not advance the count. The simulator skips
                    // this check.
                    if (sideList.Remove(sideList.Find(x => System.Math.Abs(message.FrontDistance - x.FrontDistance) < 0.2)))
                    {
                        sideList.Add(message);
                        return;
                    }
                }
            }
            sideList.Add(message);

            position--;
            if(position == 0)
            {
                position =-1;
                // Both sides are checked, but only the side that just reached -1 can newly change
                // here.
                if (LeftHeadPosition == -1) PressButtonLeftVisible = false;
                if (RightHeadPosition == -1) PressButtonRightVisible = false;
            }
            OnPropertyChanged(prop);
            if (LeftHeadPosition == -1 && RightHeadPosition == -1)
            {
                CurrentState = EnumState.Roll;
            }

        }
        /// <summary>
        /// Mirrors the before-roll handler but counts up. Example with 3 axles: 1, 2, 3, then 4
        /// exceeds the count and becomes -1. When both sides are at -1 the state moves to Done,
        /// which saves the results.
        /// </summary>
        private void HandleAfterRollMessage(RequestModelToeCamberOffset message)
        {
            List<RequestModelToeCamberOffset> sideList = _leftAfter;
            ref int position = ref _leftHeadPosition;
            string prop = nameof(LeftHeadPosition);
            if (message.ReceivedSide == EcSide.Right)
            {
                sideList = _rightAfter;
                position = ref _rightHeadPosition;
                prop = nameof(RightHeadPosition);
            }
            if (!Simulator)
            {
                if (sideList.Count > 0)
                {
                    if (sideList.Remove(sideList.Find(x => System.Math.Abs(message.FrontDistance - x.FrontDistance) < 0.2)))
                    {
                        sideList.Add(message);
                        return;
                    }
                }
            }
            sideList.Add(message);
            // As in the before-roll handler, this changes the backing field through the ref local,
            // and the change is announced manually below.
            position++;
            if(position > Axles.Count)
            {
                position= -1;
            }

            OnPropertyChanged(prop);
            if (LeftHeadPosition == -1 && RightHeadPosition == -1)
            {
                CurrentState = EnumState.Done;

            }
        }

        private void HandleRollMessage(RequestModelDistance message)
        {
            UpdateRoll(message.FrontDistance);           
        }

        /// <summary>
        /// Guides the operator through the roll using the polled distance. The first valid sample
        /// fixes the start, the first move beyond 0.15 picks a direction, and then the remaining
        /// distance to a half wheel turn is shown with Stop, Forward or Backward scenes. A NaN
        /// sample only shows "---" and leaves all state unchanged.
        /// </summary>
        private void UpdateRoll(double distance)
        {
            if (double.IsNaN(distance))
            {
                Distance = ("---");
                return;
            }

            if (double.IsNaN(_startDistance))
            {
                _startDistance = distance;
                return;
            }

            if (!_rollStarted) // Not Started rolling yet
            {
                // Small-diameter wheels take the first branch on movement in either direction and
                // never set _forward. Afterwards they fall through to the plain displacement
                // branch at the end.
                if (_wheelDiameter < MIN_DIAMETER && (System.Math.Abs(_startDistance - distance) > .15d))//idler gear
                {
                    _rollStarted = true;
                    RollScene= RollHtmlContainer.SceneEnum.Distance; 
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
                    RollScene= RollHtmlContainer.SceneEnum.Backward;
                }

            }

            else if (_wheelDiameter >= MIN_DIAMETER)
            {
                // Half the circumference scaled by 1/1000. Example: diameter 1000 gives
                // 1000·π/2000 ≈ 1.571.
                double length = _wheelDiameter * System.Math.PI / 2000.0d; // half a wheel turn
                double roll = (_startDistance + (_forward ? -length : length)); // Roll half a turn forward if moving forward

                // Example: start 5.0, forward, length 1.571 gives a target of 3.429. A sample of
                // 4.0 gives delta 0.571, shown as 0.571 because the sign is flipped only when
                // moving backward.
                double delta = distance - roll; //Check how far is missing to roll the truck forward
                
                Distance = Math.Lenght.Format((_forward ? delta : -delta), Global.HomeBaseConfiguration.UnitLenght, 2);

                // Inside ±0.1 the stop scene and both buttons are shown once. Beyond ±0.11 _stop
                // clears and a direction scene is set. Between 0.1 and 0.11 nothing changes, which
                // keeps the scene from flickering at the edge.
                const double DELTA = 0.1;
                if (System.Math.Abs(delta) < DELTA)//Stopped
                {
                    if(!_stop)
                    {
                        _stop= true;
                        RollScene = RollHtmlContainer.SceneEnum.Stop;
                        PressButtonRightVisible = true;
                        PressButtonLeftVisible = true;
                    }
                }
               
                if (delta<-(DELTA+0.01))// not rolled forward enough, move forward
                {
                    _stop= false;
                    RollScene= RollHtmlContainer.SceneEnum.Backward;
                }
                if (delta > (DELTA + 0.01))// too far forward, move backward
                {
                    _stop= false;
                    RollScene= RollHtmlContainer.SceneEnum.Forward;
                }
            }
            else
            {
                // Small wheels have no half-turn target, so only the absolute distance moved since
                // the start is shown.
                Distance = Math.Lenght.Format(System.Math.Abs(distance - _startDistance), Global.HomeBaseConfiguration.UnitLenght, 2);
            }
        }

        /// <summary>
        /// Combines the sorted before and after readings into corrected wheel, axle, parallelism
        /// and centre-line values and saves them. It requires two joint readings and Axles.Count
        /// readings in each of the four lists. Index i in each sorted array is treated as axle i.
        /// </summary>
        private void CalculateSave()
        {
            RequestModelToeCamberOffset[] leftBefore = _leftBefore.OrderBy(x => x.FrontDistance).ToArray();
            RequestModelToeCamberOffset[] rightBefore = _rightBefore.OrderBy(x => x.FrontDistance).ToArray();
            RequestModelToeCamberOffset[] leftAfter = _leftAfter.OrderBy(x => x.FrontDistance).ToArray();
            RequestModelToeCamberOffset[] rightAfter = _rightAfter.OrderBy(x => x.FrontDistance).ToArray();
            double lr_slope = 0;
            double rl_slope = 0;
            double lr_slope2 = 0;
            double rl_slope2 = 0;
            List<Axle> savedAxles = new List<Axle>();
            List<Wheel> leftWheels = new List<Wheel>();
            List<Wheel> rightWheels = new List<Wheel>();
            // Counts the axles that share the first axle's frame criteria id. The result is used
            // both as the frame-1 axle count and, minus one, as the index of frame 1's last axle.
            int LastAxleAxleFrame1 = 0;
            double lr_drift = 0;
            double rl_drift = 0;
            bool measureIsAfter = MeasureMode == Global.MeasurementMode.After_Adjustement;
            int firstFrameId = Axles[0].FrameCriteriaId;
            foreach (var axle in Axles)
            {
                if (axle.FrameCriteriaId == firstFrameId)
                {
                    LastAxleAxleFrame1++;
                }
            }

                // Midpoint of the two joint readings. Example: 2.0 and 3.0 give 2.5.
                double artPoint = _artJoint[0].FrontDistance + (_artJoint[1].FrontDistance - _artJoint[0].FrontDistance)/2;

            #region Calculations
            {
                // artDistance1 and artDistance2 come from the before readings only and are reused
                // for the after set below.
                double artDistance1 = artPoint - leftBefore[LastAxleAxleFrame1 - 1].FrontDistance;
                double distance = leftBefore[LastAxleAxleFrame1 - 1].FrontDistance - leftBefore[0].FrontDistance;
                double tl_start = -1 * (leftBefore[LastAxleAxleFrame1 - 1].Offset + rightBefore[LastAxleAxleFrame1 - 1].Offset);
                double tl_stop = -1 * (leftBefore[0].Offset + rightBefore[0].Offset);
                // Half the change in summed offsets per unit distance across frame 1. Example:
                // offset sums 0.2 at the first axle and 0.5 at the last, 3 apart, give tl_stop
                // -0.2, tl_start -0.5, and slope (0.3)/3/2 = 0.05.
                lr_slope = (tl_stop - tl_start) / distance / 2;

                double artDistance2 = leftBefore[Axles.Count - 1].FrontDistance - artPoint;
                double tl_end = -1 * (leftBefore[Axles.Count - 1].Offset + rightBefore[Axles.Count - 1].Offset);
                // Extends frame 1's slope back to the articulation point. The second slope then
                // runs from that point to the last axle over artDistance2.
                double tl_wheelbase1 = tl_start - lr_slope * 2 * artDistance1;
                lr_slope2 = (tl_wheelbase1 - tl_end) / artDistance2 / 2;
                if (Simulator)//TestMode
                {
                    lr_slope = 0;
                    lr_slope2 = 0;
                }

                // Same derivation applied to the after-roll readings gives rl_slope and rl_slope2.
                distance = leftAfter[LastAxleAxleFrame1 - 1].FrontDistance - leftAfter[0].FrontDistance;
                tl_start = -1 * (leftAfter[LastAxleAxleFrame1 - 1].Offset + rightAfter[LastAxleAxleFrame1 - 1].Offset);
                tl_stop = -1 * (leftAfter[0].Offset + rightAfter[0].Offset);
                rl_slope = (tl_stop - tl_start) / distance / 2;

                tl_end = -1 * (leftAfter[Axles.Count - 1].Offset + rightAfter[Axles.Count - 1].Offset);
                tl_wheelbase1 = tl_start - rl_slope * 2 * artDistance1;
                rl_slope2 = (tl_wheelbase1 - tl_end) / artDistance2 / 2;
                lr_drift = 0;
                rl_drift = 0;

                if (Simulator)
                {
                    rl_slope = 0;
                    rl_slope2 = 0;
                }
            }
            #endregion

            // Save both before and after measure
            #region Save Both
            var Frames = DbHandler.Instance.GetCriteriaFrames();
            // Stored axles and wheels for this mode are loaded so existing rows with a positive id
            // are updated in place. Missing or null lists are replaced with empty ones.
            savedAxles = DbHandler.Instance.GetAxlesAndWheels(out leftWheels, out rightWheels, measureIsAfter, Frames[0].FrameNumber);
            if(savedAxles == null) savedAxles = new List<Axle>();
            if(leftWheels == null) leftWheels = new List<Wheel>(); 
            if(rightWheels == null) rightWheels = new List<Wheel>();
            int index = 0;
            foreach (var axle in Axles)
            {
                Wheel WheelLeft;
                // A stored wheel is reused only when it exists at this index with a positive
                // WheelId; otherwise a new wheel is filled with NoMeasure defaults.
                if ( leftWheels != null && leftWheels.Count > index && leftWheels[index] != null && leftWheels[index].WheelId > 0)  WheelLeft = leftWheels[index];
                else
                {
                    WheelLeft = new Wheel();
                    DbHandler.Instance.NoMeasureWheel(ref WheelLeft);
                }
                Wheel WheelRight;
                if (rightWheels != null && rightWheels.Count > index && rightWheels[index] != null && rightWheels[index].WheelId > 0) WheelRight = rightWheels[index];
                else
                {
                    WheelRight = new Wheel();
                    DbHandler.Instance.NoMeasureWheel(ref WheelRight);
                }

                Axle Axle;
                if (savedAxles != null && savedAxles.Count > index && savedAxles[index].AxleId > 0)
                {
                    Axle = savedAxles[index];
                }
                else
                {
                    Axle = new Axle();
                    DbHandler.Instance.NoMeasureAxle(ref Axle);
                }

                Axle.AxleNumber = axle.AxleNumber;
                Axle.AxleType = axle.AxleType;
                Axle.Driven = axle.Driven;


                double beforeToe = (leftBefore[index].Toe - lr_slope);
                double afterToe = (leftAfter[index].Toe - rl_slope);
                beforeToe = beforeToe - lr_drift;
                afterToe = afterToe - lr_drift;
                // Axles past frame 1 use the second slope and rl_drift instead of the first slope
                // and lr_drift. Both drifts are zero in this method.
                if (index > LastAxleAxleFrame1 - 1)
                {
                    beforeToe = (leftBefore[index].Toe - lr_slope2);
                    afterToe = (leftAfter[index].Toe - rl_slope2);
                    beforeToe = beforeToe - rl_drift;
                    afterToe = afterToe - rl_drift;
                }
                WheelLeft.FrontDistance = leftAfter[index].FrontDistance;
                // Toe is the before/after mean and runout is the after reading's distance from it.
                // Example: before 0.10, after 0.20 give toe 0.15 and runout 0.05. Camber uses the
                // same rule.
                WheelLeft.Toe = (beforeToe + afterToe) / 2;
                WheelLeft.ToeRunout = afterToe - (beforeToe + afterToe) / 2;
                WheelLeft.Camber = (leftBefore[index].Camber + leftAfter[index].Camber) / 2;
                WheelLeft.CamberRunout = leftAfter[index].Camber - ((leftBefore[index].Camber + leftAfter[index].Camber) / 2);
                // New wheels are appended, so the list stays index-aligned with Axles as long as
                // the loaded list had no gaps.
                if (WheelLeft.WheelId > 0) leftWheels[index] = WheelLeft;
                else leftWheels.Add(WheelLeft);

                // The right side adds the slopes where the left side subtracts them.
                beforeToe = (rightBefore[index].Toe + lr_slope);
                afterToe = (rightAfter[index].Toe + rl_slope);
                beforeToe = beforeToe + lr_drift;
                afterToe = afterToe + lr_drift;
                if (index > LastAxleAxleFrame1 - 1)
                {
                    beforeToe = (rightBefore[index].Toe + lr_slope2);
                    afterToe = (rightAfter[index].Toe + rl_slope2);
                    beforeToe = beforeToe + rl_drift;
                    afterToe = afterToe + rl_drift;
                }
                WheelRight.FrontDistance = rightAfter[index].FrontDistance;
                WheelRight.Toe = (beforeToe + afterToe) / 2;
                WheelRight.ToeRunout = afterToe - ((beforeToe + afterToe) / 2);
                WheelRight.Camber = (rightBefore[index].Camber + rightAfter[index].Camber) / 2;
                WheelRight.CamberRunout = rightAfter[index].Camber - ((rightBefore[index].Camber + rightAfter[index].Camber) / 2);
                if (WheelRight.WheelId > 0) rightWheels[index] = WheelRight;
                else rightWheels.Add(WheelRight);

                // Half the toe difference between right and left. This value also feeds the
                // per-frame parallelism in CalculateFrame.
                Axle.OutOfSquare = ((WheelRight.Toe - WheelLeft.Toe) / 2);
                if (Axle.AxleType == (int)AxleTypes.Axle1 || Axle.AxleType == (int)AxleTypes.Axle1d)
                {
                    // For Axle1 and Axle1d types, a single-sided steerbox takes the toe of the
                    // wheel on the steering side as both wheels' centre point; otherwise the
                    // axle's OutOfSquare is used.
                    if (_orderDetail.SinglesidedSteerbox)
                    {
                        WheelRight.ToeCentrePoint = WheelLeft.ToeCentrePoint = _RightSteer ? WheelRight.Toe : WheelLeft.Toe;
                    }
                    else
                    {
                        WheelLeft.ToeCentrePoint = WheelRight.ToeCentrePoint = Axle.OutOfSquare;
                    }
                }
                // Total toe is taken from the raw readings, without the slope correction applied
                // to the wheel toe values.
                Axle.TotalToe = ((leftBefore[index].Toe + leftAfter[index].Toe + (rightBefore[index].Toe + rightAfter[index].Toe)) / 2);
                if (Axle.AxleId > 0) savedAxles[index] = Axle;
                else savedAxles.Add(Axle);
                index += 1;
            }
            // Parallelism is saved only for frames that have at least one qualifying axle;
            // CalculateFrame returns NaN otherwise.
            foreach (var frame in Frames)
            {
                double ParallelismBefore = double.NaN;
                CalculateFrame(frame, savedAxles, LastAxleAxleFrame1, out ParallelismBefore);
                if (!double.IsNaN(ParallelismBefore))
                {
                    DbHandler.Instance.SaveParallelism(frame.FrameNumber, measureIsAfter, ParallelismBefore);
                }
            }

            // The compound assignment also changes rl_slope and rl_slope2. With both drifts at
            // zero, the centre lines equal the after-roll slopes for frame 1 and frame 2.
            List<double> cline = new List<double>() { (rl_slope += lr_drift), (rl_slope2 += rl_drift) };
            if (Simulator)
            {
                cline[0] = 0;
                cline[1] = 0;
            }
            SaveVehicle(Frames, savedAxles, leftWheels, rightWheels, LastAxleAxleFrame1, measureIsAfter, cline);
            
            //If no before measure, save empty
            var BeforeAxle = DbHandler.Instance.GetAxles(true, Frames[0].FrameNumber);
            // For a before-adjustment run, if GetAxles with flag true returns nothing, SaveVehicle
            // runs again with null axles and isAfter true. This stores NoMeasure placeholders
            // under that flag and clears the wheel lists passed in.
            if (!measureIsAfter && (BeforeAxle == null || BeforeAxle.Any() == false))
            {
                SaveVehicle(Frames, null, leftWheels, rightWheels, LastAxleAxleFrame1, true, cline);
            }
            #endregion
            LeaveMenu();
        }




        /// <summary>
        /// Splits the axles between frames and saves them, each axle's wheel pair and each frame's
        /// centre line. It then replaces the global offset lists with the after-roll offsets. A
        /// null MeasuredAxles is first replaced by NoMeasure placeholders for every axle.
        /// </summary>
        private void SaveVehicle(List<FrameCriteria> Frames, List<Axle> MeasuredAxles, List<Wheel> LeftWheels, List<Wheel> RightWheels, int LastAxleFrame1, bool isAfter, List<double> CenterLine)
        {
            List<Axle> FrameAxles = new List<Axle>();
            if (MeasuredAxles == null)
            {
                MeasuredAxles = new List<Axle>();
                LeftWheels.Clear();
                RightWheels.Clear();
                foreach (var axle in Axles)
                {
                    Wheel wheelA = new Wheel();
                    Wheel wheelB = new Wheel();
                    DbHandler.Instance.NoMeasureWheel(ref wheelA);
                    DbHandler.Instance.NoMeasureWheel(ref wheelB);
                    LeftWheels.Add(wheelA);
                    RightWheels.Add(wheelB);

                    Axle Axle;
                    Axle = new Axle();
                    DbHandler.Instance.NoMeasureAxle(ref Axle);
                    Axle.AxleNumber = axle.AxleNumber;
                    Axle.AxleType = axle.AxleType;
                    Axle.Driven = axle.Driven;
                    MeasuredAxles.Add(Axle);
                }
            }

            int savedIndex = 0;
            foreach (var frame in Frames)
            {
                List<Axle> toSaveAxles = new List<Axle>();
                // Frame 1 takes the first LastAxleFrame1 axles and frame 2 the rest; any other
                // frame number saves an empty list.
                if (frame.FrameNumber == 1) for (int i = 0; i < LastAxleFrame1; i++) toSaveAxles.Add(MeasuredAxles[i]);
                if (frame.FrameNumber == 2) for (int i = LastAxleFrame1; i < MeasuredAxles.Count; i++) toSaveAxles.Add(MeasuredAxles[i]);

                FrameAxles.Clear();
                FrameAxles = DbHandler.Instance.SaveAxles(toSaveAxles, isAfter, frame.FrameNumber);
                foreach (Axle axle in FrameAxles)
                {
                    // savedIndex runs across both frames, so wheel pairs match axles only if
                    // SaveAxles returns them in the order given.
                    DbHandler.Instance.SaveWheels(axle.AxleId, LeftWheels[savedIndex], RightWheels[savedIndex]);
                    savedIndex++;
                }
                // CenterLine is indexed by FrameNumber - 1, one entry per frame number.
                DbHandler.Instance.SaveCenterLine(frame.FrameNumber, CenterLine[frame.FrameNumber - 1]);
            }

            // The global offsets are refilled from the after-roll readings sorted by
            // FrontDistance, in axle order.
            Global.LeftOffset.Clear();
            Global.RightOffset.Clear();

            var LeftToArray = _leftAfter.OrderBy(x => x.FrontDistance).ToArray();
            foreach (var axle in LeftToArray)
            {
                Global.LeftOffset.Add(axle.Offset);
            }

            var RightToArray = _rightAfter.OrderBy(x => x.FrontDistance).ToArray();
            foreach (var axle in RightToArray)
            {
                Global.RightOffset.Add(axle.Offset);
            }
        }


        /// <summary>
        /// Dispatcher.Invoke runs the menu switch synchronously on the control's UI thread,
        /// whichever thread calls this method.
        /// </summary>
        private void LeaveMenu()
        {
            this.Dispatcher.Invoke(() => MenuBase.ActivateMenu(MenuBase.MenuEnum.Main));
        }

        #region Event handlers

        /// <summary>
        /// The simulator tile for head 0 sets its simulated axle number and simulates a button
        /// press. _CurrentLeftWheel and _CurrentRightWheel are set to 0 in Activate and not changed
        /// elsewhere in this class.
        /// </summary>
        private void OKTile_Click(object sender, EventArgs e)
        {
            Global.CommunicationHead[0].SimAxleNo = _CurrentLeftWheel;
            Ec?.SimulateButtonPressed(0, 0);
        }

        private void OKTile2_Click(object sender, EventArgs e)
        {
            Global.CommunicationHead[1].SimAxleNo = _CurrentRightWheel;
            Ec?.SimulateButtonPressed(0, 1);
        }

        private void HomeTile_Click(object sender, EventArgs e)
        {
            LeaveMenu();
        }

        /// <summary>
        /// On hide, the state goes to Idle, the handlers are detached and the EventControl is
        /// disposed, so replies arriving later no longer reach this control.
        /// </summary>
        private void MeasureArticulated_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

            if (!(bool)e.NewValue)
            {
                SteeringLockVisible = false;
                CurrentState = EnumState.Idle;
                Ec.OnRequest -= Ec_OnRequest;
                Ec.OnButton -= Ec_OnButton;
                Ec.Dispose();
                LeftHeadPosition = -1; RightHeadPosition = -1;
                RollScene = RollHtmlContainer.SceneEnum.None;
            }
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name; blank names raise no event.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if(!string.IsNullOrWhiteSpace(propertyName))PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Parallelism is the spread (max minus min) of OutOfSquare over the frame's axles whose
        /// type DbHandler accepts. Example: 0.02, -0.01 and 0.05 give 0.06. Frame 1 covers indices
        /// below lastAxleFrame1Index and frame 2 the rest.
        /// </summary>
        public void CalculateFrame(FrameCriteria frame, List<Axle> axles, int lastAxleFrame1Index, out double parallelism)
        {

            List<double> tempParallelism = new List<double>();
            if (frame.FrameNumber == 1)
            {
                for (int i = 0; i < lastAxleFrame1Index; i++)
                {
                    if (DbHandler.IsParallelismFriendlyAxleType((AxleTypes)axles[i].AxleType))
                    {
                        tempParallelism.Add(axles[i].OutOfSquare);
                    }
                }
            }
            else if (frame.FrameNumber == 2)
            {
                for (int i = lastAxleFrame1Index; i < axles.Count; i++)
                {
                    if (DbHandler.IsParallelismFriendlyAxleType((AxleTypes)axles[i].AxleType))
                    {
                        tempParallelism.Add(axles[i].OutOfSquare);
                    }
                }
            }
            // NaN signals a frame with no qualifying axles, including frame numbers other than 1
            // and 2.
            if (tempParallelism.Count > 0)
            {
                parallelism = tempParallelism.Max() - tempParallelism.Min();
            }
            else
            {
                parallelism = double.NaN;
            }
        }
    }
}
