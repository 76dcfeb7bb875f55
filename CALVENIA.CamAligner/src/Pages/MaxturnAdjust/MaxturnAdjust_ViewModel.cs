/*
 * Runs a wheel-turn adjustment step: it sets up the cameras, collects target data from a left and
 * a right camera, then checks that both wheels' computed angles are back inside ±1.5 degrees of
 * straight ahead. A 15-second countdown starts whenever a target is lost. A Stateless machine
 * orders the flow. ActivateAsync calls Init, which builds one AdjustTurnCalculations per side from
 * the current axle's session data, and only if that succeeds fires Init. Camera messages assign
 * camera ids by target side, track which sides see a target, and feed each side's calculations,
 * whose Updated events drive the return to StraightAhead. The converter maps state names to step
 * indexes through a static dictionary that the view model's constructor fills.
 */
using CALVENIA.CamAligner.HtmlContainerUtils.TurnCasterKPI;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.HomeBase.Interfaces;
using Stateless;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Data;
using CallaRio.CameraController.Adapter.Extensions;

using CameraDataMessage = CallaRio.CameraController.Adapter.Messages.CameraDataMessage;

namespace CALVENIA.CamAligner.Pages.MaxturnAdjust
{
    using Math = System.Math;

    internal class MaxturnAdjust_ViewModel : MeasurementFlowViewModelBase<MaxturnAdjust_ViewModel.States, MaxturnAdjust_ViewModel.Trigger>
    {
        #region StateMachine
        public enum States
        {
            // keep this order
            Idle,
            SetupCameras,
            CollectData,
            StraightAhead,
            TurnOutsideTarget,
            Timeout,
            Abort
        }

        public enum Trigger
        {
            // keep this order
            Idle,
            LostTarget,
            StraightAheadPosition,
            Timeout,
            Init,
            AdjustRepeat,
            Next,
            DataCollected
        }
        #endregion

        private const double StraightAheadLimits = 1.5;
        /// <summary>
        /// Static and rebuilt by every constructor, so the last view model created wins; it maps
        /// each state name to its StateToIndex value, e.g. "TurnOutsideTarget" to 2.
        /// </summary>
        internal static Dictionary<string, int> ConversionValues;

        /// <summary>
        /// Null when there is no current order.
        /// </summary>
        public IMeasureFrame Before => Global.DbHandler.CurrentOrder?.Vehicle.CurrentFrameBefore;

        /// <summary>
        /// Each Elapsed tick, once a second, lowers CountDown by one while the handler is attached.
        /// </summary>
        private readonly Timer _adjustTimer = new Timer(1000);

        private AdjustTurnCalculations _calculationsLeftSide;
        private AdjustTurnCalculations _calculationsRightSide;
        /// <summary>
        /// -1 means no camera has been seen for that side yet; SetCameraIds fills it from the first
        /// targeted message.
        /// </summary>
        private int _leftCameraId = -1;
        private int _rightCameraId = -1;
        /// <summary>
        /// The most recent message with a target for each side, used by ExitCollectData to freeze
        /// that camera's settings.
        /// </summary>
        private CameraDataMessage _lastCamMessageLeft;
        private CameraDataMessage _lastCamMessageRight;
        private bool _hasLeftTarget;
        private bool _hasRightTarget;
        /// <summary>
        /// Null until the first camera message after Init, so that first message always records the
        /// combined state.
        /// </summary>
        bool? _hasBothTargets;
        bool _hasLeftAdjustData;
        bool _hasRightAdjustData;
        /// <summary>
        /// Cleared on entering TurnOutsideTarget and set again by CheckYaw; while true, CheckYaw
        /// never fires StraightAheadPosition.
        /// </summary>
        bool _isWithinLimits;
        /// <summary>
        /// Side angle in degrees from the latest update that had a target, or NaN when the latest
        /// update had none.
        /// </summary>
        double _leftHasTargetValue;
        double _rightHasTargetValue;

        bool _isNextButtonEnabled;
        public bool IsNextButtonEnabled
        {
            get => _isNextButtonEnabled;
            private set { _isNextButtonEnabled = value;
                NotifyPropertyChanged(nameof(IsNextButtonEnabled)); }
        }
        public MaxturnAdjust_ViewModel() : base(States.Idle, Trigger.Idle, "main")
        {
            SetupStateMachine();
            // Runs after SetupStateMachine; StateToIndex does not depend on machine state, so the
            // order only matters for the base constructor's work.
            ConversionValues = Enum.GetValues(typeof(States)).Cast<States>()
                .ToDictionary(state => state.ToString(), StateToIndex);
        }

        private void SetupStateMachine()
        {
            // PermitReentry lets Trigger.Idle in Idle re-run EnterIdle instead of being rejected.
            StateMachine.Configure(States.Idle)
                .PermitReentry(Trigger.Idle)
                .Permit(Trigger.Init, States.SetupCameras)
                .OnEntry(EnterIdle);

            StateMachine.Configure(States.SetupCameras)
                .Permit(Trigger.Idle, States.Abort)
                .Permit(Trigger.Next, States.CollectData)
                .OnEntry(EnterSetupCameras);

            // The camera feed is already active here and OnCameraMessage may fire LostTarget;
            // ignoring it and StraightAheadPosition keeps Stateless from throwing on an
            // unpermitted trigger.
            StateMachine.Configure(States.CollectData)
                .Permit(Trigger.Idle, States.Abort)
                .Permit(Trigger.Next, States.StraightAhead)
                .Ignore(Trigger.StraightAheadPosition)
                .Ignore(Trigger.LostTarget)
                .OnEntry(EnterCollectData)
                .OnExit(ExitCollectData);

            // Next is ignored here, so NextStepAsync has no effect while in StraightAhead.
            StateMachine.Configure(States.StraightAhead)
                .Permit(Trigger.Idle, States.Abort)
                .Permit(Trigger.LostTarget, States.TurnOutsideTarget)
                .Ignore(Trigger.StraightAheadPosition)
                .Ignore(Trigger.Next)
                .OnEntry(EnterStraightAhead);

            StateMachine.Configure(States.TurnOutsideTarget)
                .Permit(Trigger.Idle, States.Abort)
                .Permit(Trigger.StraightAheadPosition, States.StraightAhead)
                .Permit(Trigger.Timeout, States.Timeout)
                .Ignore(Trigger.LostTarget)
                .OnEntry(EnterTurnOutsideTarget);

            StateMachine.Configure(States.Timeout)
                .Permit(Trigger.Idle, States.Abort)
                .Permit(Trigger.StraightAheadPosition, States.StraightAhead)
                .Ignore(Trigger.LostTarget)
                .OnEntry(EnterTimeout);

            // Both Next and Idle return to Idle; EnterAbort fires Next itself right after cleanup.
            StateMachine.Configure(States.Abort)
                .Permit(Trigger.Next, States.Idle)
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(EnterAbort);

            // Outside Release mode, a DOT graph of the configured machine is written to a folder
            // relative to the working directory.
            if (Global.CurrentRunMode != Global.RunMode.Release)
            {
                var stateGraph = Stateless.Graph.UmlDotGraph.Format(StateMachine.GetInfo());
                System.IO.Directory.CreateDirectory("StateMachineUMLs");
                System.IO.File.WriteAllText("StateMachineUMLs/MaxTurnAdjust_UMLGraph.txt", stateGraph);
            }
        }

        /// <summary>
        /// Freezes each camera's flash, density and target to the values last seen during
        /// collection, and sets the inclinometer filter size to 1. A camera that has delivered no
        /// message with a target before CollectData is left is not reconfigured.
        /// </summary>
        private void ExitCollectData()
        {
            if (_lastCamMessageLeft != null)
            {
                // The camera keeps the flash and density it reported last, with density narrowed
                // to a byte, and its target rule is fixed to that message's target.
                var config = new CallaRio.CameraController.Controller.Api.CameraConfiguration.Builder().WithFixedFlash(_lastCamMessageLeft.Misc.Flash, (byte)_lastCamMessageLeft.Misc.Density)
                    .WithInclinometerFilterSize(1)
                    .WithCameraRuleTarget(_lastCamMessageLeft.T.Target)
                    .Build();
                DeviceService.ApplyCameraConfiguration(config, _leftCameraId);
            }

            if (_lastCamMessageRight != null)
            {
                var config = new CallaRio.CameraController.Controller.Api.CameraConfiguration.Builder().WithFixedFlash(_lastCamMessageRight.Misc.Flash, (byte)_lastCamMessageRight.Misc.Density)
                    .WithInclinometerFilterSize(1)
                    .WithCameraRuleTarget(_lastCamMessageRight.T.Target)
                    .Build();
                DeviceService.ApplyCameraConfiguration(config, _rightCameraId);
            }
        }

        private void EnterIdle() { }

        private void EnterSetupCameras()
        {
            SetHtmlAction(StateMachine.State);
            // Applied without a camera id, unlike the per-camera calls in ExitCollectData, and
            // before the feed is subscribed, so data arrives with this rule in force.
            var config = new CallaRio.CameraController.Controller.Api.CameraConfiguration.Builder()
                .WithCameraRuleTargets(false, true, true, true, true, true)
                .WithCameraRuleBeta(-0.07, 0.07)
                .Build();
            DeviceService.ApplyCameraConfiguration(config);

            SubscribeToCameraFeed();
            // Advances at once to CollectData, so SetupCameras is only passed through.
            StateMachine.Fire(Trigger.Next);
        }

        private void EnterCollectData() => SetHtmlAction(StateMachine.State);

        private void EnterStraightAhead()
        {
            // Stays disabled until both sides have raised AdjustDataCollected; re-entering
            // StraightAhead disables it again until another such event arrives.
            IsNextButtonEnabled = false;
            SetHtmlAction(StateMachine.State);
            // Unsubscribes first, so returning here from TurnOutsideTarget or Timeout does not
            // attach the Updated handlers twice.
            SubscribeToCalculationsData();
            // Detaches the tick handler and resets the countdown so a later target loss starts
            // again from 15.
            StopTimer();
            CountDown = 15;
        }

        private void EnterTurnOutsideTarget()
        {
            _isWithinLimits = false;
            SetHtmlAction(StateMachine.State);
            // TurnOutsideTarget is reachable only from StraightAhead, whose entry detached the
            // handler, so at most one tick handler is attached.
            StartTimer();
        }

        private void EnterTimeout()
        {
            SetHtmlAction(StateMachine.State);
            // CountDown stays at 0; StraightAheadPosition can still bring the machine back,
            // because _isWithinLimits remains false from TurnOutsideTarget.
            StopTimer();
        }

        private void EnterAbort()
        {
            CleanUp();
            StateMachine.Fire(Trigger.Next);
        }

        /// <summary>
        /// Returns false, and the caller then leaves the machine in Idle, if either wheel of the
        /// current axle has no session turn calculations; otherwise it resets all per-run state.
        /// </summary>
        private bool Init()
        {
            if (Before.CurrentAxle.LeftWheel.SessionTurnCalculations != null)
            {
                _calculationsLeftSide = new AdjustTurnCalculations(Before.CurrentAxle.LeftWheel.SessionTurnCalculations.Gyro);
                _calculationsLeftSide.AdjustDataCollected += LeftAdjustDataCollected;
            }
            else
                return false;

            if (Before.CurrentAxle.RightWheel.SessionTurnCalculations != null)
            {
                _calculationsRightSide = new AdjustTurnCalculations(Before.CurrentAxle.RightWheel.SessionTurnCalculations.Gyro);
                _calculationsRightSide.AdjustDataCollected += RightAdjustDataCollected;
            }
            else
                return false;

            LeftAdjustValue = 0;
            RightAdjustValue = 0;
            _leftCameraId = -1;
            _rightCameraId = -1;
            // Both sides start as seeing a target, so LostTarget is fired only once a camera
            // actually reports no target.
            _hasLeftTarget = true;
            _hasRightTarget = true;
            _hasBothTargets = null;
            _isWithinLimits = true;
            _hasLeftAdjustData = false;
            _hasRightAdjustData = false;
            // NaN fails both comparisons in IsYawStraightAhead, so a side without a current target
            // value blocks the return to straight ahead.
            _leftHasTargetValue = double.NaN;
            _rightHasTargetValue = double.NaN;
            return true;
        }

        private void RightAdjustDataCollected(object sender, EventArgs e)
        {
            _hasRightAdjustData = true;
            AdjustDataRecived();
        }

        private void LeftAdjustDataCollected(object sender, EventArgs e)
        {
            _hasLeftAdjustData = true;
            AdjustDataRecived();
        }

        /// <summary>
        /// The flags are never cleared after Init, so once both sides have reported, each later
        /// report re-enables the button.
        /// </summary>
        private void AdjustDataRecived()
        {
            if (_hasLeftAdjustData && _hasRightAdjustData)
                IsNextButtonEnabled = true;
        }

        /// <summary>
        /// Abort is reached only from states entered after Init succeeded, so both calculation
        /// objects exist here.
        /// </summary>
        private void CleanUp()
        {
            UnSubscribeFromCameraFeed();
            UnSubscribeFromCalculationsData();
            StopTimer();
            _calculationsLeftSide.AdjustDataCollected -= LeftAdjustDataCollected;
            _calculationsRightSide.AdjustDataCollected -= RightAdjustDataCollected;
        }

        protected override async Task NextStepAsync(object obj) => await StateMachine.FireAsync(Trigger.Next);

        /// <summary>
        /// Runs on a timer thread. Starting from 15, the fifteenth tick brings CountDown to 0 and
        /// fires Timeout, whose entry stops the timer.
        /// </summary>
        private void AdjustTime_Elapsed(object sender, ElapsedEventArgs e)
        {
            CountDown--; 

            if (CountDown <= 0)
                StateMachine.FireAsync(Trigger.Timeout); 
        }

        private void SubscribeToCalculationsData()
        {
            UnSubscribeFromCalculationsData();
            _calculationsLeftSide.Updated += CalculationsLeftSide_Updated;
            _calculationsRightSide.Updated += CalculationsRightSide_Updated;
        }

        private void UnSubscribeFromCalculationsData()
        {
            _calculationsLeftSide.Updated -= CalculationsLeftSide_Updated;
            _calculationsRightSide.Updated -= CalculationsRightSide_Updated;
        }

        private void CalculationsRightSide_Updated(object sender, AdjustCalculatedData e)
        {
            // Radians to degrees; e.g. 0.02 rad gives about 1.146 degrees, inside the 1.5 limit.
            RightAdjustValue = e.value * 180 / Math.PI;
            if (e.hasTarget)
            {
                _rightHasTargetValue = RightAdjustValue;
                CheckYaw();
            }
            else
                _rightHasTargetValue = double.NaN;
        }

        private void CalculationsLeftSide_Updated(object sender, AdjustCalculatedData e)
        {
            LeftAdjustValue = e.value * 180 / Math.PI;
            if (e.hasTarget)
            {
                _leftHasTargetValue = LeftAdjustValue;
                CheckYaw();
            }
            else
                _leftHasTargetValue = double.NaN;
        }

        /// <summary>
        /// Acts only after a target loss, and only when both sides' latest targeted angles are
        /// inside the limit. The flag is set before firing so that later updates do not fire again.
        /// </summary>
        void CheckYaw()
        {
            if (!_isWithinLimits)
                if (IsYawStraightAhead(_rightHasTargetValue) && IsYawStraightAhead(_leftHasTargetValue))
                {
                    _isWithinLimits = true;
                    StateMachine.Fire(Trigger.StraightAheadPosition);
                }
        }

        /// <summary>
        /// Bounds are exclusive: exactly 1.5 or -1.5 counts as outside.
        /// </summary>
        bool IsYawStraightAhead(double yaw) => (yaw > -StraightAheadLimits && yaw < StraightAheadLimits);

        TurnCasterHtmlSequence _htmlSequence;
        public TurnCasterHtmlSequence HtmlSequence
        {
            get => _htmlSequence;
            set
            {
                // Skips the change notification when the same sequence is assigned again.
                if (HtmlSequence == value)
                    return;
                _htmlSequence = value;
                NotifyPropertyChanged(nameof(HtmlSequence));
            }
        }

        private int _countDown;
        public int CountDown
        {
            get => _countDown;
            set
            {
                // Negative values are dropped, so CountDown never goes below 0.
                if (value >= 0)
                {
                    _countDown = value;
                    NotifyPropertyChanged("CountDown");
                }
            }
        }

        #region KPI values
        private double _leftAdjustValue;
        public double LeftAdjustValue
        {
            get => _leftAdjustValue;
            set
            {
                _leftAdjustValue = value;
                NotifyPropertyChanged(nameof(LeftAdjustValue)); 
            }
        }

        private double _rightAdjustValue;
        public double RightAdjustValue
        {
            get => _rightAdjustValue;
            set
            {
                _rightAdjustValue = value;
                NotifyPropertyChanged(nameof(RightAdjustValue)); 
            }
        }
        #endregion

        void StartTimer()
        {
            _adjustTimer.Elapsed += AdjustTime_Elapsed;
            _adjustTimer.Start();
        }

        void StopTimer()
        {
            _adjustTimer.Elapsed -= AdjustTime_Elapsed;
            _adjustTimer.Stop();
        }

        private void SubscribeToCameraFeed() => DeviceService.CameraMessage += OnCameraMessage;
        private void UnSubscribeFromCameraFeed() => DeviceService.CameraMessage -= OnCameraMessage;

        /// <summary>
        /// Only targeted messages can assign camera ids; messages from a camera not yet assigned to
        /// a side change no flags and reach no calculations.
        /// </summary>
        private void OnCameraMessage(object sender, CallaRio.CameraController.Controller.Api.CameraMessage e)
        {
            if (e.ParsedData.T != CallaRio.CameraController.Adapter.Models.TargetData.NoTarget)
            {
                SetCameraIds(e);

                if (e.Id == _leftCameraId)
                {
                    if (!_hasLeftTarget)
                        _hasLeftTarget = true;
                    _lastCamMessageLeft = e.ParsedData;
                }
                else if (e.Id == _rightCameraId)
                {
                    if (!_hasRightTarget)
                        _hasRightTarget = true;
                    _lastCamMessageRight = e.ParsedData;
                }
            }
            else
            {
                if (e.Id == _leftCameraId)
                {
                    if (_hasLeftTarget)
                        _hasLeftTarget = false;
                }
                else if (e.Id == _rightCameraId)
                {
                    if (_hasRightTarget)
                        _hasRightTarget = false;
                }
            }

            // LostTarget fires only when the combined state changes to false, not on every message
            // without a target; regaining both targets just records the new state.
            var hasBothTargets = _hasLeftTarget && _hasRightTarget;
            if (hasBothTargets != _hasBothTargets)
            {
                _hasBothTargets = hasBothTargets;
                if (!hasBothTargets)
                    StateMachine.Fire(Trigger.LostTarget);
            }

            // Messages without a target are forwarded too, once the camera's side is known.
            SendDataToCalculations(e);
        }

        private void SendDataToCalculations(CallaRio.CameraController.Controller.Api.CameraMessage e)
        {
            if (e.Id == _leftCameraId)
                _calculationsLeftSide.NewCamData(e.ParsedData);
            else if (e.Id == _rightCameraId)
                _calculationsRightSide.NewCamData(e.ParsedData);
        }

        private void SetCameraIds(CallaRio.CameraController.Controller.Api.CameraMessage e)
        {
            // The first targeted message whose target is on a side fixes that side's camera id;
            // e.g. camera 3 seeing a left target first makes _leftCameraId 3, and later messages
            // never change it until Init.
            switch (e.ParsedData.T.Target.Side())
            {
                case CallaRio.CameraController.Adapter.Enums.Side.Left when _leftCameraId == -1:
                    _leftCameraId = e.Id;
                    break;
                case CallaRio.CameraController.Adapter.Enums.Side.Right when _rightCameraId == -1:
                    _rightCameraId = e.Id;
                    break;
            }
        }

        public override async Task ActivateAsync()
        {
            await base.ActivateAsync();
            // The machine leaves Idle only when Init succeeds; the help bookmark below is set in
            // either case.
            if (Init())
                await StateMachine.FireAsync(Trigger.Init);

            Global.HelpSystemService.SetBookmark(CamAlignerBookMark.KPI_MaxturnAdjust_L1);
        }

        /// <summary>
        /// Idle and TurnOutsideTarget are not counted as steps; every other state is.
        /// </summary>
        protected override bool StateIsStep(States state)
        {
            if (state == States.Idle || state == States.TurnOutsideTarget)
                return false;

            return true;
        }


        /// <summary>
        /// Idle and Abort have no instruction and get an empty string.
        /// </summary>
        protected override string FetchInstruction(States state)
        {
            switch (state)
            {
                case States.SetupCameras:
                case States.CollectData:
                    return Language.CA_MaxturnAdjust_HelpTexts_AimRearNext;
                case States.StraightAhead:
                case States.TurnOutsideTarget:
                case States.Timeout:
                    return Language.CA_CasterKPITurn_HelpTexts_11;
            }
            return string.Empty;
        }

        protected override void SetHtmlPreview(States state) => SetHtmlAction(state);

        /// <summary>
        /// Idle and Abort fall to the default case, which hides the HTML container.
        /// </summary>
        protected void SetHtmlAction(States state)
        {
            IsHtmlContainerActive = true;
            switch (state)
            {
                case States.SetupCameras:
                case States.CollectData:
                    HtmlSequence = TurnCasterHtmlSequence.measureRearBoth;
                    break;
                case States.StraightAhead:
                case States.TurnOutsideTarget:
                case States.Timeout:
                    HtmlSequence = TurnCasterHtmlSequence.adjust;
                    break;
                default:
                    IsHtmlContainerActive = false;
                    break;
            }
        }

        /// <summary>
        /// Not the inverse of StateToIndex: index 1 yields CollectData although SetupCameras also
        /// maps to 1, and index 2 yields StraightAhead for any of the four states mapped to 2.
        /// </summary>
        protected override States IndexToStates(int index)
        {
            switch (index)
            {
                case 0:
                    return States.Idle;
                case 1:
                    return States.CollectData;
                case 2:
                    return States.StraightAhead;
                default: return States.Idle;
            }
        }

        /// <summary>
        /// Groups the states into three step indexes, 0 to 2.
        /// </summary>
        protected override int StateToIndex(States state)
        {
            switch (state)
            {
                case States.Idle:
                    return 0;
                case States.SetupCameras:
                case States.CollectData:
                    return 1;
                case States.StraightAhead:
                case States.TurnOutsideTarget:
                case States.Timeout:
                case States.Abort:
                    return 2;
                default: return 0;
            }
        }
    }

    /// <summary>
    /// Turns a state name into its step index from ConversionValues, e.g. "Timeout" to 2. Any other
    /// value, or a call before a view model exists, gives 0. Only one-way conversion is supported.
    /// </summary>
    internal class StepNameToStepIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string val)
                if (MaxturnAdjust_ViewModel.ConversionValues != null)
                    if (MaxturnAdjust_ViewModel.ConversionValues.ContainsKey(val))
                        return MaxturnAdjust_ViewModel.ConversionValues[val];
            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
