/*
 * Guides a camera-based measurement sequence with a Stateless state machine and exposes the result
 * to a WPF view through change-notifying properties. The sequence first captures one button-click
 * reading at each of four wheel positions, then streams readings to drive an angle gauge until the
 * deviation is within limits, then walks through board-levelling, mounting and sideways-offset
 * steps, and ends in Calibrate or Abort. Camera messages arrive on DeviceService.CameraMessage in
 * OnCameraMessage, which filters them and fires triggers. Entry actions store readings in
 * _cameraData, reconfigure the camera and compute values. After every transition,
 * SetUiAccordingToState and SetNextButton refresh the view. ActivateAsync must run before the flow
 * starts, because Init resets the flags and fires the first trigger.
 */
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.WPFUtilities;
using Stateless;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Adapter.Models;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Math.Extensions;

namespace CALVENIA.CamAligner.Pages.MAN_Radar
{
    using Math = System.Math;

    class MAN_RadarPage_ViewModel : MeasurementFlowViewModelBase<MAN_RadarPage_ViewModel.States, MAN_RadarPage_ViewModel.Trigger>
    {
        /// <summary>
        /// Camera filter used by OnCameraMessage: -1 accepts messages from any camera; the first
        /// accepted targeted click binds it to that camera's Id, and from then on only that camera
        /// is processed until Init resets it.
        /// </summary>
        private int _cameraId;
        /// <summary>
        /// While true, every accepted message fires CameraMessageReceived with the message
        /// attached. It is turned on in EnterAdjustInit and turned off again in EnterLevelTheBoard,
        /// EnterSideways and Init.
        /// </summary>
        private bool _getContinousValues;
        private bool _enableOKButtonWithoutTarget;
        /// <summary>
        /// Gate for OnWantedMessage: a click that has a target fires ButtonPressedWithTarget only
        /// while this is true. It is true through the four capture steps, false in AdjustInit, and
        /// follows IsWithinLimits inside Adjust.
        /// </summary>
        private bool _enableOKButtonWithTarget;
        /// <summary>
        /// Gates the offset calculation in SetSideWayValues, which reads _calculation; it stays
        /// false until EnterSideways sets it.
        /// </summary>
        private bool _ShowSideWaysValues;
        /// <summary>
        /// Holds the capture-step readings keyed by the state in which each click was made. Each
        /// entry action records the message that triggered it under the previous state's key.
        /// </summary>
        private IDictionary<States, CameraDataMessage> _cameraData = new Dictionary<States, CameraDataMessage>();
        /// <summary>
        /// Tolerance compared against AdjustValue, which is in degrees. It also sets the gauge span
        /// to twice this value on each side, so 0.3 gives a span of -0.6 to 0.6.
        /// </summary>
        private double _adjustLimit = 0.3;
        private int _boardHeight = 15;
        private double _adjustOpacity = 1.0;
        private Brush _backgroundBrush = Brushes.LimeGreen;
        private string _sideWaysAdjustValue = "";
        private Visibility _adjustVisibility = Visibility.Collapsed;
        private Visibility _sideWaysVisibility = Visibility.Collapsed;
        private Visibility _sideWaysErrorRed = Visibility.Collapsed;
        private Visibility _sideWaysErrorGreen = Visibility.Collapsed;
        private Visibility _okSignVisibility = Visibility.Collapsed;

        /// <summary>
        /// Upper and lower limits share _adjustLimit; both setters write to that one field.
        /// </summary>
        public double AdjustLimitUpper
        {
            get
            {
                return _adjustLimit;
            }
            set
            {
                _adjustLimit = value;
                NotifyPropertyChanged("AdjustLimitUpper");
            }
        }
        public double AdjustLimitLower
        {
            get
            {
                // The lower bound mirrors the shared limit, so a limit of 0.3 reads here as -0.3.
                return  -1 * _adjustLimit;
            }
            set
            {
                _adjustLimit = value;
                NotifyPropertyChanged("AdjustLimitLower");
            }
        }
        public double AdjustValue
        {
            get
            {
                return _adjustValue;
            }
            set
            {
                _adjustValue = value;
                NotifyPropertyChanged("AdjustValue");
                // Every assignment, including the NaN and MaxValue markers set in the Adjust
                // states, recomputes TargetX and BackgroundBrush through UpdateGauge.
                UpdateGauge();
            }
        }
        public string AdjustValueString
        {
            get
            {
                return _adjustValueString;
            }
            set
            {
                _adjustValueString = value;
                NotifyPropertyChanged("AdjustValueString");
            }
        }
        public int BoardHeight
        {
            get { return _boardHeight; }
            set
            {
                _boardHeight = value;
                NotifyPropertyChanged("BoardHeight");
            }
        }
        public double AdjustOpacity
        {
            get
            {
                return _adjustOpacity;
            }
            set
            {
                _adjustOpacity = value;
                NotifyPropertyChanged("AdjustOpacity");
            }
        }
        public Brush BackgroundBrush
        {
            get
            {
                return _backgroundBrush;
            }
            private set
            {
                _backgroundBrush = value;
                NotifyPropertyChanged("BackgroundBrush");
            }
        }
        public double TargetX
        {
            get
            {
                return _targetX;
            }
            private set
            {
                _targetX = value;
                NotifyPropertyChanged("TargetX");
            }
        }
        public double RotationAngle
        {
            get
            {
                return _rotationAngle;
            }
            private set 
            { 
                _rotationAngle = value;
                NotifyPropertyChanged("RotationAngle");
            }
        }
        public string SideWaysAdjustValue
        {
            get
            {
                return _sideWaysAdjustValue;
            }
            set
            {
                _sideWaysAdjustValue = value;
                NotifyPropertyChanged("SideWaysAdjustValue");
            }
        }
        public double SideWaysRotationValue
        {
            get
            {
                return _sideWaysRotationAngle;
            }
            set
            { 
                _sideWaysRotationAngle = value;
                NotifyPropertyChanged("SideWaysRotationValue");
            }
        }
        public Visibility AdjustVisibility
        {
            get
            {
                return _adjustVisibility;
            }
            set
            {
                _adjustVisibility = value;
                NotifyPropertyChanged("AdjustVisibility");
            }
        }
        public Visibility SideWaysVisibility
        {
            get
            {
                return _sideWaysVisibility;
            }
            set
            {
                _sideWaysVisibility = value;
                NotifyPropertyChanged("SideWaysVisibility");
            }
        }
        public Visibility SideWaysErrorRed
        {
            get
            {
                return _sideWaysErrorRed;
            }
            set
            {
                _sideWaysErrorRed = value;
                NotifyPropertyChanged("SideWaysErrorRed");
            }
        }
        public Visibility SideWaysErrorGreen
        {
            get
            {
                return _sideWaysErrorGreen;
            }
            set
            {
                _sideWaysErrorGreen = value;
                NotifyPropertyChanged("SideWaysErrorGreen");
            }
        }
        public SideWaysVisibilityEnum CurrentSideWaysVisibility
        {
            get
            {
                return _currentSideWaysVisibility;
            }
            // Maps the enum to the three view visibilities so that at most one sideways panel
            // shows at a time; Hide and any unlisted value collapse all three.
            set
            {
                switch (value)
                {
                    case SideWaysVisibilityEnum.Main:
                        SideWaysVisibility = Visibility.Visible;
                        SideWaysErrorGreen = Visibility.Collapsed;
                        SideWaysErrorRed = Visibility.Collapsed;
                        break;
                    case SideWaysVisibilityEnum.Red:
                        SideWaysVisibility = Visibility.Collapsed;
                        SideWaysErrorGreen = Visibility.Collapsed;
                        SideWaysErrorRed = Visibility.Visible;
                        break;
                    case SideWaysVisibilityEnum.Green:
                        SideWaysVisibility = Visibility.Collapsed;
                        SideWaysErrorGreen = Visibility.Visible;
                        SideWaysErrorRed = Visibility.Collapsed;
                        break;
                    case SideWaysVisibilityEnum.Hide:
                    default:
                        SideWaysVisibility = Visibility.Collapsed;
                        SideWaysErrorGreen = Visibility.Collapsed;
                        SideWaysErrorRed = Visibility.Collapsed;
                        break;
                }
                _currentSideWaysVisibility = value;
                NotifyPropertyChanged("CurrentSideWaysVisibility");
            }
        }
        public Visibility ArrowVisibility
        {
            get { return _arrowVisibility; }
            set 
            { 
                _arrowVisibility = value;
                NotifyPropertyChanged("ArrowVisibility");
            }
        }
        public Visibility OkSignVisibility
        {
            get { return _okSignVisibility; }
            set 
            { 
                _okSignVisibility = value;
                NotifyPropertyChanged("OkSignVisibility");
            }
        }
        public Visibility BoardTiltVisibility
        {
            get
            {
                return _boardTiltVisibility;
            }
            set
            {
                _boardTiltVisibility = value;
                NotifyPropertyChanged("BoardTiltVisibility");
            }
        }
        public Visibility LevelBoardSurfaceVisibility
        {
            get
            {
                return _levelBoardSurfaceVisibility;
            }
            set
            {
                _levelBoardSurfaceVisibility = value;
                NotifyPropertyChanged("LevelBoardSurfaceVisibility");
            }
        }
        public bool IsWithinLimits
        {
            get
            {
                return _isWithinLimits;
            }
            set
            {
                _isWithinLimits = value;
                NotifyPropertyChanged("IsWithinLimits");
            }
        }
        public BitmapImage InstructionImage
        {
            get
            {
                return _instructionImage;
            }
            set
            {
                _instructionImage = value;
                NotifyPropertyChanged("InstructionImage");
            }
        }
        public bool ShowNextButton
        {
            get { return  _showNextButton; }
            set 
            {
                _showNextButton = value;
                NotifyPropertyChanged("ShowNextButton");
            }
        }
        public bool ShowRestartButton
        {
            get { return _showRestartButton; }
            set
            {
                _showRestartButton = value;
                NotifyPropertyChanged("ShowRestartButton");
            }
        }
        public double ArrowRotation
        {
            get => _arrowRotation;
            set
            {
                _arrowRotation = value;
                NotifyPropertyChanged("ArrowRotation");
            }
        }

        /// <summary>
        /// The readiness flags set here are set again in Init, which runs on every activation.
        /// </summary>
        public MAN_RadarPage_ViewModel() : base(States.Idle, Trigger.Idle, "main")
        {
            SetupStateMachine();
            // Maps each state name to its step index through StateToIndex. AdjustInit and Adjust
            // share index 5, and ErrorState and Abort fall to 0. The field is static, so each
            // construction replaces it.
            ConversionValues = Enum.GetValues(typeof(States))
                .Cast<States>()
                .ToDictionary(state => state.ToString(), StateToIndex);
            _getContinousValues= false;
            _enableOKButtonWithoutTarget = false;
            _enableOKButtonWithTarget = true;
        }
        private void SetupStateMachine()
        {
            // Parameterised triggers carry the CameraMessage into OnEntryFrom handlers; they must
            // exist before the Configure calls below use them.
            _triggerCameraTarget = StateMachine.SetTriggerParameters<CameraMessage>(Trigger.ButtonPressedWithTarget);
            _triggerCameraWithValue = StateMachine.SetTriggerParameters<CameraMessage>(Trigger.CameraMessageReceived);

            // Idle is the only state that accepts Init; Init calls PreRequisitesNotMet to choose
            // between Init and PrerequisitesNotMet.
            StateMachine.Configure(States.Idle)
                .PermitReentry(Trigger.Idle)
                .Permit(Trigger.Init, States.RearLeft)
                .Permit(Trigger.PrerequisitesNotMet, States.Abort);

            // RearLeft is entered by the plain Init trigger or by Next from ErrorState, so it uses
            // a parameterless OnEntry. The capture states after it only run their handlers when
            // entered through the message-carrying trigger.
            StateMachine.Configure(States.RearLeft)
                .Permit(Trigger.ButtonPressedWithTarget, States.FrontLeft)
                .Permit(Trigger.Idle, States.Abort)
                .OnEntry(EnterRearLeft);

            StateMachine.Configure(States.FrontLeft)
                .Permit(Trigger.ButtonPressedWithTarget, States.RearRight)
                .Permit(Trigger.Idle, States.Abort)
                .Ignore(Trigger.Next)
                .OnEntryFrom(_triggerCameraTarget, EnterFrontLeft);

            StateMachine.Configure(States.RearRight)
                .Permit(Trigger.ButtonPressedWithTarget, States.FrontRight)
                .Permit(Trigger.Idle, States.Abort)
                .Ignore(Trigger.Next)
                .OnEntryFrom(_triggerCameraTarget, EnterRearRight);

            StateMachine.Configure(States.FrontRight)
                .Permit(Trigger.ButtonPressedWithTarget, States.AdjustInit)
                .Permit(Trigger.Idle, States.Abort)
                .Ignore(Trigger.Next)
                .OnEntryFrom(_triggerCameraTarget, EnterFrontRight);

            // AdjustInit waits for the first streamed message. EnterAdjustInit switches off
            // targeted clicks because this state has no transition for ButtonPressedWithTarget.
            StateMachine.Configure(States.AdjustInit)
                .Permit(Trigger.CameraMessageReceived, States.Adjust)
                .Permit(Trigger.Idle, States.Abort)
                .OnEntryFrom(_triggerCameraTarget, EnterAdjustInit);

            // Each streamed message re-enters Adjust, running EnterAdjust with the new reading and
            // raising OnTransitioned again, so the gauge and UI update once per message.
            StateMachine.Configure(States.Adjust)
                .Permit(Trigger.ButtonPressedWithTarget, States.LevelBoardSurface)
                .PermitReentry(Trigger.CameraMessageReceived)
                .Permit(Trigger.Idle, States.Abort)
                .OnEntryFrom(_triggerCameraWithValue, EnterAdjust);

            // Targeted clicks are ignored from here on. _enableOKButtonWithTarget can still be
            // true after leaving Adjust within limits, so such clicks keep firing
            // ButtonPressedWithTarget.
            StateMachine.Configure(States.LevelBoardSurface)
                .Ignore(Trigger.CameraMessageReceived)
                .Permit(Trigger.Next, States.MountTheBoard)
                .Permit(Trigger.ButtonPressedNoTarget, States.MountTheBoard)
                .Permit(Trigger.Idle, States.Abort)
                .Ignore(Trigger.ButtonPressedWithTarget)
                .OnEntry(EnterLevelTheBoard);

            StateMachine.Configure(States.MountTheBoard)
                .Permit(Trigger.ButtonPressedNoTarget, States.Sideways)
                .Permit(Trigger.Next, States.Sideways)
                .Permit(Trigger.Idle, States.Abort)
                .Ignore(Trigger.CameraMessageReceived)
                .Ignore(Trigger.ButtonPressedWithTarget);

            // ValueOutOfRange is fired from SetSideWayValues when the offset exceeds its bound,
            // moving the flow to ErrorState.
            StateMachine.Configure(States.Sideways)
                .Permit(Trigger.ValueOutOfRange, States.ErrorState)
                .Permit(Trigger.Next, States.LevelBoardTilt)
                .Permit(Trigger.ButtonPressedNoTarget, States.LevelBoardTilt)
                .Permit(Trigger.Idle, States.Abort)
                .OnEntry(EnterSideways);


            // The only way out of ErrorState besides Idle is Next, which restarts the four
            // captures at RearLeft; the Restart button SetNextButton shows here sends that
            // trigger.
            StateMachine.Configure(States.ErrorState)
                .Permit(Trigger.Next, States.RearLeft)
                .Permit(Trigger.Idle, States.Abort)
                .Ignore(Trigger.ValueOutOfRange)
                .Ignore(Trigger.ButtonPressedNoTarget)
                .Ignore(Trigger.CameraMessageReceived)
                .Ignore(Trigger.ButtonPressedWithTarget)
                .OnEntry(EnterErrorState);

            StateMachine.Configure(States.LevelBoardTilt)
                .Permit(Trigger.Next, States.Calibrate)
                .Permit(Trigger.ButtonPressedNoTarget, States.Calibrate)
                .Permit(Trigger.Idle, States.Abort)
                .Ignore(Trigger.ButtonPressedWithTarget);

            StateMachine.Configure(States.Calibrate)
                .Permit(Trigger.Next, States.Abort)
                .Permit(Trigger.Idle, States.Abort)
                .Ignore(Trigger.ButtonPressedNoTarget)
                .Ignore(Trigger.ButtonPressedWithTarget)
                .OnEntry(EnterCalibrate);

            // EnterAbort fires Next itself, so Abort immediately falls back to Idle.
            StateMachine.Configure(States.Abort)
                .Permit(Trigger.Next, States.Idle)
                .Ignore(Trigger.CameraMessageReceived)
                .Ignore(Trigger.ButtonPressedWithTarget)
                .OnEntry(EnterAbort);

            // Runs after every transition, including Adjust re-entries, so visibility and button
            // state always match the destination state.
            StateMachine.OnTransitioned(t =>
            {
                SetUiAccordingToState(t.Destination);
                SetNextButton(t.Destination);
            });
            // In Release run mode, the console trace and the graph export below are skipped.
            if (Global.CurrentRunMode == Global.RunMode.Release) return;
            StateMachine.OnTransitioned(t => 
            {
              System.Console.WriteLine($"MAN_Radar, OnTransitioned: {t.Source} -> {t.Destination} via {t.Trigger}({string.Join(", ", t.Parameters)})");
            });
            // Writes a DOT-format UML graph of the configuration into a folder relative to the
            // current working directory.
            var umlDotGraph = Stateless.Graph.UmlDotGraph.Format(StateMachine.GetInfo());
            Directory.CreateDirectory("StateMachineUMLs");
            File.WriteAllText("StateMachineUMLs/MAN_Radar_UMLGraph.txt", umlDotGraph);
        }

        private void EnterRearLeft()
        {
            // Starting a capture round discards earlier readings and any sideways error, so a
            // restart from ErrorState begins clean.
            _cameraData.Clear();
            _sidewaysHasError = false;
            // Subscribes on each entry. The ErrorState path unsubscribes before returning here
            // through Next, so that path does not add a second handler.
            SubscribeToCameraFeed();
            // The first four flags differ for each capture step, and the last two stay true in
            // every configuration in this class.
            var config = new CameraConfiguration.Builder()
               .WithCameraRuleTargets(false, true, true, false,
               true,
               true)
               .Build();
            DeviceService.ApplyCameraConfiguration(config);
        }
        private void EnterFrontLeft(CameraMessage message)
        {
            // The message that triggered this entry came from the click made in RearLeft, so it is
            // stored under that key.
            _cameraData[States.RearLeft] = message.ParsedData;
            var config = new CameraConfiguration.Builder()
                   .WithCameraRuleTargets(true, false, true, false,
                   true,
                   true)
                   .Build();
            DeviceService.ApplyCameraConfiguration(config);
        }
        private void EnterRearRight(CameraMessage message)
        {
            _cameraData[States.FrontLeft] = message.ParsedData;
            var config = new CameraConfiguration.Builder()
                   .WithCameraRuleTargets(false, true, false, true,
                   true,
                   true)
                   .Build();
            DeviceService.ApplyCameraConfiguration(config);
        }
        private void EnterFrontRight(CameraMessage message)
        {
            _cameraData[States.RearRight] = message.ParsedData;
            var config = new CameraConfiguration.Builder()
                   .WithCameraRuleTargets(true, false, false, true,
                   true,
                   true)
                   .Build();
            DeviceService.ApplyCameraConfiguration(config);
        }
        private void EnterAdjustInit(CameraMessage message)
        {
            // All four readings exist at this point, because AdjustInit can only be reached
            // through the four captures after RearLeft cleared the dictionary. The constructor
            // argument order is FrontLeft, RearLeft, FrontRight, RearRight.
            _cameraData[States.FrontRight] = message.ParsedData;
            // NaN passes through UpdateGauge's Math.Min and Math.Max unchanged, and every NaN
            // comparison is false, so the gauge starts with a NaN position and the Red brush.
            AdjustValue = double.NaN;
            _calculation = new MANRadarCalculation(
                _cameraData[States.FrontLeft],
                _cameraData[States.RearLeft],
                _cameraData[States.FrontRight],
                _cameraData[States.RearRight]);
            _getContinousValues = true;
            _enableOKButtonWithTarget = false;
        }

        private void EnterAdjust(CameraMessage message)
        { 
            // With no target, AdjustValue is pinned to double.MaxValue, which UpdateGauge clamps
            // to the right end (TargetX 200). The OK click is disabled until a target returns.
            if(message.ParsedData.T == TargetData.NoTarget)
            {
                BackgroundBrush = Brushes.Gray;
                AdjustValue = double.MaxValue;
                IsWithinLimits = false;
                _enableOKButtonWithTarget = false;
                return;
            }
            // The deviation is the measured angle in degrees minus the reference axle's
            // out-of-square converted to degrees. For example, 0.47 minus 0.20 gives 0.27, which
            // rounds to 0.3.
            var radians = _calculation.AdjustedAngleAsRadians(message.ParsedData);
            var adjustAngle = radians.ToDegreesFromRad();
            var target = GetReferenceAxle().OutOfSquare.ToDegreesFromMmm();
            var adjustValue = adjustAngle - target;
            AdjustValue = Math.Round(adjustValue, 1);
            AdjustValueString = AdjustValue.ToString("F1");
            // The dial turns five times the deviation in the opposite direction: 0.3 gives -1.5.
            // The arrow flips 180 degrees for negative deviations.
            RotationAngle = -1 * AdjustValue * 5.0;
            ArrowRotation = AdjustValue < 0 ? 180 : 0;



            // The check uses the rounded value, so 0.34 rounds to 0.3 and passes a 0.3 limit,
            // while 0.35 rounds to 0.4 and fails.
            IsWithinLimits = Math.Abs(AdjustValue) <= _adjustLimit;
            if (IsWithinLimits)
            {
                ArrowVisibility = Visibility.Collapsed;
                AdjustOpacity = 0.2;
            }
            else
            {
                ArrowVisibility = Visibility.Visible;
                AdjustOpacity = 1;
            }
            // Within limits, a targeted click is accepted and moves Adjust to LevelBoardSurface;
            // outside them, the click falls through to the no-target branch of OnWantedMessage.
            _enableOKButtonWithTarget = IsWithinLimits;
        }

        private void EnterLevelTheBoard()
        {
            // Streaming stops here, and from now on plain clicks without a target advance the
            // board steps through ButtonPressedNoTarget.
            _getContinousValues = false;
            _enableOKButtonWithoutTarget = true;
            var config = new CameraConfiguration.Builder()
                   .WithCameraRuleTargets(false, false, false, false,
                   true,
                   true)
                   .Build();
            DeviceService.ApplyCameraConfiguration(config);
        }

        
        private void EnterSideways()
        {
            _sidewaysHasError = false;
            _getContinousValues = false;
            _enableOKButtonWithoutTarget = true;
            _ShowSideWaysValues = true;
            var config = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(false, false, false, false,
                true,
                true)
                .Build();
            DeviceService.ApplyCameraConfiguration(config);
            // Computes the offset immediately on entry; SetUiAccordingToState calls this again
            // after the transition.
            SetSideWayValues();
        }
        private void SetSideWayValues()
        {
            // Main is shown first; an out-of-bound offset then switches the panel to Red or Green.
            CurrentSideWaysVisibility = SideWaysVisibilityEnum.Main;
            if(!_ShowSideWaysValues)
            {
                return;
            }

            // Bounds are ±0.065, and the displayed number is the magnitude times 100: 0.08 shows
            // "8.0" in the Red panel, and -0.07 shows "7.0" in the Green panel.
            var sidewayValue = _calculation.StartOffsetMeters;
            if(sidewayValue > 0.065)
            {
                _sidewaysHasError = true;
                SideWaysAdjustValue = Math.Abs(sidewayValue * 100).ToString("F1");
                CurrentSideWaysVisibility = SideWaysVisibilityEnum.Red;
                // The guard makes the call a no-op where the current state has no ValueOutOfRange
                // transition, such as when this runs again after reaching ErrorState.
                if (StateMachine.CanFire(Trigger.ValueOutOfRange))
                    StateMachine.Fire(Trigger.ValueOutOfRange);
            }
            else if(sidewayValue < -0.065)
            {
                _sidewaysHasError = true;
                SideWaysAdjustValue = Math.Abs(sidewayValue * 100).ToString("F1");
                CurrentSideWaysVisibility = SideWaysVisibilityEnum.Green;
                if (StateMachine.CanFire(Trigger.ValueOutOfRange))
                    StateMachine.Fire(Trigger.ValueOutOfRange);
            }
            else
            {
                _sidewaysHasError = false;
                // Within bounds, the offset is clamped to ±0.050 and turned into a dial angle of
                // -(value × 100) × 54. For example, 0.03 gives -162, -0.02 gives 108, and 0.06 is
                // clamped to give -270.
                if(sidewayValue > 0.050)
                {
                    sidewayValue = 0.050;
                    SideWaysRotationValue = -1 * (sidewayValue * 100) * 54;
                }
                else if ( sidewayValue < -0.050)
                {
                    sidewayValue = -0.050;
                    SideWaysRotationValue = -1 * (sidewayValue * 100) * 54;
                }
                else
                {
                    SideWaysRotationValue = -1 * (sidewayValue * 100) * 54;
                }
            }
            
        }
        private void EnterErrorState()
        {
            _enableOKButtonWithoutTarget = false;
            // Leaving the feed unsubscribed means no clicks are handled in ErrorState; re-entering
            // RearLeft subscribes again.
            UnSubscribeFromCameraFeed();
        }
        private void EnterCalibrate()
        {
            CleanUp();
        }
        private void EnterAbort()
        {
            // CleanUp runs before the Next trigger moves the machine to Idle, and Exit runs only
            // after that transition.
            CleanUp();
            // Trigger the specified event in the state machine
            StateMachine.Fire(Trigger.Next);
            Exit();
        }


        public async override Task ActivateAsync()
        {
            await base.ActivateAsync();
            // Init runs only after the base activation has finished.
            Init();
        }
        protected override Task NextStepAsync(object obj)
        {
            // The returned task completes without waiting for the transition.
            StateMachine.FireAsync(Trigger.Next);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Resets every flag and the camera binding to their starting values, then fires either
        /// PrerequisitesNotMet (leading to Abort) or Init (leading to RearLeft) from Idle.
        /// </summary>
        private async void Init()
        {
            _getContinousValues = false;
            _enableOKButtonWithoutTarget = false;
            _enableOKButtonWithTarget = true;
            _ShowSideWaysValues = false;
            _cameraId = -1;
            _cameraData.Clear();
            if (PreRequisitesNotMet())
            {
                await StateMachine.FireAsync(Trigger.PrerequisitesNotMet);
            }
            else
            {
                await StateMachine.FireAsync(Trigger.Init);
            }
        }

        private void OnCameraMessage(object sender, CameraMessage e)
        {
            // Within one message, the streaming trigger fires before click handling. A click in
            // Adjust therefore first re-evaluates the reading and _enableOKButtonWithTarget, and
            // OnWantedMessage then acts on that updated flag.
            if ((_cameraId == e.Id || _cameraId == -1))
            {
                if (_getContinousValues)
                    StateMachine.Fire(_triggerCameraWithValue, e);
                // Only a fresh press is handled, meaning a button-state change that is a click;
                // repeated messages with the same state are not.
                if (e.ParsedData.Misc.ButtonStateChanged && e.ParsedData.Misc.Clicked)
                    OnWantedMessage(e);
            }
        }
        private void OnWantedMessage(CameraMessage e)
        {
            // A targeted click made while targeted clicks are disabled falls into the else branch
            // and can count as a no-target press if that gate is open.
            if (e.ParsedData.GotTarget && _enableOKButtonWithTarget)
            {
                if (_cameraId == -1)
                {
                    _cameraId = e.Id;
                }
                Sound.Player.Beep();
                StateMachine.Fire(_triggerCameraTarget, e);
            }
            else if (_enableOKButtonWithoutTarget)
            {
                Sound.Player.Beep();
                StateMachine.Fire(Trigger.ButtonPressedNoTarget);
            }
            // The click is marked handled even when neither branch fired a trigger.
            e.ParsedData.ClickHandled = true;
        }

        /// <summary>
        /// The flow can only start when a reference axle with a usable out-of-square value exists,
        /// because EnterAdjust subtracts that value.
        /// </summary>
        public static bool PreRequisitesMet()
        {
            return GetReferenceAxle() != null;
        }

        public static bool PreRequisitesNotMet()
        {
            return !PreRequisitesMet();
        }

        private static IMeasureAxle GetReferenceAxle()
        {
            // The after-frame is preferred, falling back to the before-frame. An axle qualifies
            // only if it is flagged as the reference and its OutOfSquare is not NaN. Null is
            // returned when neither frame has one.
            IMeasureAxle referenceAxle = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter.Axles.FirstOrDefault(x=> x.ReferenceAxle && !double.IsNaN(x.OutOfSquare));
            if(referenceAxle == null)
            {
                referenceAxle = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.Axles.FirstOrDefault(x => x.ReferenceAxle && !double.IsNaN(x.OutOfSquare));
            }
            return referenceAxle;
        }

        protected override string FetchInstruction(States viewState)
        {
            // An offset error replaces the normal Sideways instruction with the error text.
            if(viewState == States.Sideways)
            {
                if(_sidewaysHasError)
                {
                    return Language.CA_ManMFC_ErrorState;
                }
            }

            switch (viewState)
            {
                case States.Idle:
                    return "";
                case States.FrontLeft:
                    return Language.CA_ToeCamberRoll_HelpTexts_1;
                case States.RearLeft:
                    return Language.CA_ToeCamberRoll_HelpTexts_2;
                case States.FrontRight:
                    return Language.CA_ToeCamberRoll_HelpTexts_3;
                case States.RearRight:
                    return Language.CA_ToeCamberRoll_HelpTexts_4;
                case States.AdjustInit:
                case States.Adjust:
                    return Language.CA_ManMFC_HelpTexts_5;
                case States.MountTheBoard:
                    return Language.MAN_Radar_Stand;
                case States.Sideways:
                    return Language.CA_ManMFC_HelpTexts_6;
                case States.ErrorState:
                    return Language.CA_ManMFC_ErrorState;
                case States.LevelBoardSurface:
                    return Language.CA_ManMFC_HelpTexts_7;
                case States.LevelBoardTilt:
                    return Language.MAN_Radar_LevelBoardTilt;
                case States.Calibrate:
                    return Language.MAN_Radar_Calibrate;  
                case States.Abort:
                    return "";
                default:
                    // The fallback uses the machine's current state, not the viewState argument.
                    return StateMachine.State.ToString();
            }
            
        }
        protected override void SetHtmlPreview(States state)
        {
            SetUiAccordingToState(state);
        }

        protected void SetUiAccordingToState(States state)
        {
            // Shared view elements are reset first so nothing from the previous state stays
            // visible; each case then turns on only what its state needs.
            InstructionImage = null;
            IsHtmlContainerActive = false;
            AdjustVisibility = Visibility.Collapsed;
            LevelBoardSurfaceVisibility = Visibility.Collapsed;
            BoardTiltVisibility = Visibility.Collapsed;
            CurrentSideWaysVisibility = SideWaysVisibilityEnum.Hide;

            switch (state)
            {
                case States.RearLeft:
                    InstructionImage = ResourceHelper.LoadBitmapFromResource("Pages/MAN_Radar/Images/rearLeftMarker.png");
                    break;
                case States.FrontLeft:
                    InstructionImage = ResourceHelper.LoadBitmapFromResource("Pages/MAN_Radar/Images/frontLeftMarker.png");
                    break;
                case States.RearRight:
                    InstructionImage = ResourceHelper.LoadBitmapFromResource("Pages/MAN_Radar/Images/rearRightMarker.png");
                    break;
                case States.FrontRight:
                    InstructionImage = ResourceHelper.LoadBitmapFromResource("Pages/MAN_Radar/Images/frontRightMarker.png");
                    break;
                // Only Adjust shows the gauge; AdjustInit shows neither an image nor the gauge.
                case States.Adjust:
                    AdjustVisibility = Visibility.Visible;
                    break;
                case States.MountTheBoard:
                    InstructionImage = ResourceHelper.LoadBitmapFromResource("Pages/MAN_Radar/Images/MAN_Stand.png");
                    break;
                case States.Sideways:
                    // Recomputes the offset panel. In ErrorState, the unchanged offset shows the
                    // Red or Green panel again with its value.
                    SetSideWayValues();
                    break;
                case States.ErrorState:
                    SetSideWayValues();
                    break;
                case States.LevelBoardSurface:
                    LevelBoardSurfaceVisibility = Visibility.Visible;
                    InstructionImage = ResourceHelper.LoadBitmapFromResource("Pages/MAN_Radar/Images/Birdview.png");
                    break;
                case States.LevelBoardTilt:
                    BoardTiltVisibility = Visibility.Visible;
                    InstructionImage = ResourceHelper.LoadBitmapFromResource("Pages/MAN_Radar/Images/BoardAdjust.png");
                    break;
                case States.Calibrate:
                    InstructionImage = ResourceHelper.LoadBitmapFromResource("Pages/MAN_Radar/Images/MAN-cats.png");
                    break;
                default:
                    break;
            }
        }
        private void SetNextButton(States state)
        {
            // Defaults are Next shown and Restart hidden. The capture and adjust steps hide Next
            // because camera clicks advance them, and ErrorState swaps Next for Restart.
            ShowNextButton = true;
            ShowRestartButton = false;
            switch (state)
            {
                case States.Idle:
                case States.LevelBoardSurface:
                case States.LevelBoardTilt:
                case States.MountTheBoard:
                case States.Sideways:
                    break;
                case States.RearLeft:
                case States.FrontLeft:
                case States.RearRight:
                case States.FrontRight:
                case States.AdjustInit:
                case States.Adjust:
                    ShowNextButton = false;
                    break;
                case States.ErrorState:
                    ShowNextButton = false;
                    ShowRestartButton = true;
                    break;
                case States.Calibrate:
                    ShowNextButton= false;
                    break;
                default:
                    ShowNextButton = false;
                    break;
            }
        }
        private void SubscribeToCameraFeed()
        {
            DeviceService.CameraMessage += OnCameraMessage;
        }
        private void UnSubscribeFromCameraFeed()
        {
            DeviceService.CameraMessage -= OnCameraMessage;
        }
        private void CleanUp()
        {
            UnSubscribeFromCameraFeed();
        }

        /// <summary>
        /// This is not the inverse of StateToIndex: index 5 returns Adjust, never AdjustInit.
        /// ErrorState and Abort have no index, and any unknown index returns Idle.
        /// </summary>
        protected override States IndexToStates(int index)
        {
            return index switch
            {
                0 => States.Idle,
                1 => States.RearLeft,
                2 => States.FrontLeft,
                3 => States.RearRight,
                4 => States.FrontRight,
                5 => States.Adjust,
                6 => States.LevelBoardSurface,
                7 => States.MountTheBoard,
                8 => States.Sideways,
                9 => States.LevelBoardTilt,
                10 => States.Calibrate,
                _ => States.Idle,
            };
        }

        /// <summary>
        /// Indices follow the step order, not the declaration order of States. For example,
        /// RearLeft is 1 here but is declared fourth.
        /// </summary>
        protected override int StateToIndex(States state)
        {
            return state switch
            {
                States.Idle => 0,
                States.RearLeft => 1,
                States.FrontLeft => 2,
                States.RearRight => 3,
                States.FrontRight => 4,
                States.AdjustInit => 5,
                States.Adjust => 5,
                States.LevelBoardSurface => 6,
                States.MountTheBoard => 7,
                States.Sideways => 8,
                States.LevelBoardTilt => 9,
                States.Calibrate => 10,
                _ => 0,
            };
        }

        private void UpdateGauge()
        {
            // Maps the deviation from ±2 × limit onto ±200. With a limit of 0.3, a deviation of
            // 0.3 maps to (0.3 + 0.6) / 1.2 × 400 − 200 = 100, and anything beyond 0.6 clamps to
            // 200.
            double limit = _adjustLimit;
            double min = -limit * 2;
            double max = limit * 2;
            int targetMin = -200;
            int targetMax = 200;
            double clampedValue = Math.Max(min, Math.Min(max, AdjustValue));
            double mappedValue = Map(clampedValue, min, max, targetMin, targetMax);
            TargetX = mappedValue;
            // Within the limit the brush is green, between the limit and twice the limit it is
            // yellow, and beyond that or for NaN it is red.
            if (AdjustValue >= -limit && AdjustValue <= limit)
            {
                BackgroundBrush = Brushes.LimeGreen;
            }
            else if ((AdjustValue > limit && AdjustValue <= limit * 2) || (AdjustValue < -limit && AdjustValue >= -limit * 2))
            {
                BackgroundBrush = Brushes.Yellow;
            }
            else
            {
                BackgroundBrush = Brushes.Red;
            }
        }
        private double Map(double value, double fromSource, double toSource, double fromTarget, double toTarget)
        {
            // Linear interpolation: value 0 on the source range -0.6 to 0.6 maps to 0 on the
            // target range -200 to 200, and -0.6 maps to -200.
            return (value - fromSource) / (toSource - fromSource) * (toTarget - fromTarget) + fromTarget;
        }

        /// <summary>
        /// Used by OnWantedMessage to pass the clicked message to the capture and AdjustInit entry
        /// handlers.
        /// </summary>
        private Stateless.StateMachine<States, Trigger>.TriggerWithParameters<CameraMessage> _triggerCameraTarget;
        /// <summary>
        /// Used by OnCameraMessage while streaming, and received by EnterAdjust through the Adjust
        /// re-entry.
        /// </summary>
        private Stateless.StateMachine<States, Trigger>.TriggerWithParameters<CameraMessage> _triggerCameraWithValue;
        /// <summary>
        /// Created in EnterAdjustInit and read by EnterAdjust and SetSideWayValues. Both callers
        /// rely on the capture steps having run first.
        /// </summary>
        private MANRadarCalculation _calculation;

        private double _adjustValue;
        private string _adjustValueString;
        private double _targetX;
        private double _rotationAngle;
        private double _sideWaysRotationAngle;
        /// <summary>
        /// Set by SetSideWayValues and read by FetchInstruction to pick the error text for
        /// Sideways.
        /// </summary>
        private bool _sidewaysHasError;
        private SideWaysVisibilityEnum _currentSideWaysVisibility;
        private Visibility _arrowVisibility;
        private Visibility _boardTiltVisibility;
        private Visibility _levelBoardSurfaceVisibility;
        private bool _isWithinLimits;
        private BitmapImage _instructionImage;
        private bool _showNextButton;
        private bool _showRestartButton;
        internal static Dictionary<string, int> ConversionValues;
        private double _arrowRotation;

        /// <summary>
        /// Hide is the default value, so the sideways panel starts hidden.
        /// </summary>
        public enum SideWaysVisibilityEnum
        {
            Hide,
            Main,
            Red,
            Green,
        }

        /// <summary>
        /// Declaration order does not match step order; StateToIndex and IndexToStates give the
        /// step numbering.
        /// </summary>
        internal enum States
        {
            Idle,
            LevelBoardSurface,
            FrontLeft,
            RearLeft,
            FrontRight,
            RearRight,
            AdjustInit,
            Adjust,
            LevelBoardTilt,
            ErrorState,
            MountTheBoard,
            Sideways,
            Calibrate,
            Abort
        }
        /// <summary>
        /// Idle moves any working state to Abort, but it re-enters Idle when the machine is already
        /// idle.
        /// </summary>
        public enum Trigger
        {
            Idle,
            Init,
            ButtonPressedNoTarget,
            ButtonPressedWithTarget,
            CameraMessageReceived,
            Next,
            PrerequisitesNotMet,
            ValueOutOfRange,
        }
    }
}
