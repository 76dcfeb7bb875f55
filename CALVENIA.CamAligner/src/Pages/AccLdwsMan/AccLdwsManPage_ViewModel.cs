/*
 * Runs a guided camera measurement and adjustment procedure as a Stateless state machine that
 * advances on camera button clicks. After Init, four target readings are taken in turn (rear left,
 * front left, rear right, front right). Each reading is stored when the click that ends its step
 * fires the next transition, and several steps apply their own camera target configuration. The
 * four readings build a calculation that turns each later camera message into an adjust angle in
 * degrees, relative to the reference axle's out-of-square. Flags shared between the message
 * handler and the entry actions decide which clicks fire triggers, and the camera feed is
 * subscribed on entering RearLeft and unsubscribed at TargetFar or Abort.
 */
using CALVENIA.CamAligner.HtmlContainerUtils.AccLdwsMan;
using CALVENIA.CamAligner.Persistence.Measure;
using Stateless;
using Stateless.Graph;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Adapter.Models;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Math.Extensions;

namespace CALVENIA.CamAligner.Pages.AccLdwsMan
{
    /// <summary>
    /// The base is handed Idle as both the initial state and trigger. Entry actions below set the
    /// HTML step, the camera configuration and the flags that the camera handler reads.
    /// </summary>
    internal class AccLdwsManPage_ViewModel : MeasurementFlowViewModelBase<AccLdwsManPage_ViewModel.States, AccLdwsManPage_ViewModel.Trigger>
    {
        /// <summary>
        /// Declaration order is not the flow order: RearLeft is measured before FrontLeft, and the
        /// numeric step indexes come from StateToIndex, not from these values.
        /// </summary>
        internal enum States
        {
            Idle,
            FrontLeft,
            RearLeft,
            FrontRight,
            RearRight,
            AdjustInit,
            Adjust,
            Sideways,
            Level,
            TargetNear,
            TargetFar,
            Abort
        }
        public enum Trigger
        {
            Idle,
            Init,
            ButtonPressedNoTarget,
            ButtonPressedWithTarget,
            CameraMessageReceived,
            Next,
            PrerequisitesNotMet
        }

        /// <summary>
        /// Parameterized triggers that carry the CameraMessage into the OnEntryFrom actions. They
        /// are assigned in SetupStateMachine before any Configure call uses them.
        /// </summary>
        private StateMachine<States, Trigger>.TriggerWithParameters<CameraMessage> _triggerCameraTarget;
        private StateMachine<States, Trigger>.TriggerWithParameters<CameraMessage> _triggerCameraWithValue;


        /// <summary>
        /// When true, every accepted camera message fires CameraMessageReceived. It is true only
        /// from AdjustInit until Sideways.
        /// </summary>
        private bool _getContinousValues;
        /// <summary>
        /// These gate which kind of button click fires a trigger in OnWantedMessage. With-target
        /// clicks drive the four readings and Adjust; without-target clicks drive Sideways onward.
        /// </summary>
        private bool _enableOKButtonWithoutTarget;
        private bool _enableOKButtonWithTarget;
        /// <summary>
        /// -1 means no camera is latched yet, so messages from any camera are accepted. Init resets
        /// it to this value.
        /// </summary>
        private int _cameraId;
        /// <summary>
        /// Built in EnterAdjustInit once all four readings exist; used in Adjust and Sideways.
        /// </summary>
        private AccLdwsManCalculation? _calculation;

        /// <summary>
        /// Maps each state name to its StateToIndex value, so AdjustInit and Adjust both map to 5
        /// and Abort maps to 0. It is static and is rebuilt by every constructor.
        /// </summary>
        internal static Dictionary<string, int> ConversionValues;

        public AccLdwsManPage_ViewModel() : base(States.Idle, Trigger.Idle, "main")
        {
            SetupStateMachine();
            ConversionValues = Enum.GetValues(typeof(States)).Cast<States>().ToDictionary(state => state.ToString(), StateToIndex);

            _getContinousValues = false;
            _enableOKButtonWithoutTarget = false;
            _enableOKButtonWithTarget = true;
        }

        private AccLdwsManHtmlAction _htmlAction;
        public AccLdwsManHtmlAction HtmlAction
        {
            get => _htmlAction;
            set
            {
                // Skips the change notification when the same action is set again.
                if (HtmlAction == value)
                {
                    return;
                }

                _htmlAction = value;
                NotifyPropertyChanged(nameof(HtmlAction));
            }
        }

        private bool _showNextButton;
        public bool ShowNextButton
        {
            get => _showNextButton;
            set
            {
                _showNextButton = value;
                NotifyPropertyChanged(nameof(ShowNextButton));
            }
        }

        private double _adjustValue;
        public double AdjustValue
        {
            get => _adjustValue;
            set
            {
                _adjustValue = value;
                NotifyPropertyChanged(nameof(AdjustValue));
            }
        }

        private bool _isWithinLimits;
        public bool IsWithinLimits
        {
            get => _isWithinLimits;
            set
            {
                _isWithinLimits = value;
                NotifyPropertyChanged(nameof(IsWithinLimits));
            }
        }
        /// <summary>
        /// Compared with the absolute AdjustValue in Adjust, which is in degrees there; a value of
        /// exactly 0.3 is outside the limit.
        /// </summary>
        private readonly double _adjustLimit = 0.3;


        /// <summary>
        /// Keyed by the state whose reading it holds. Each reading is written on entry to the
        /// following state, from the click message that caused that transition.
        /// </summary>
        private IDictionary<States, CameraDataMessage> _cameraData = new Dictionary<States, CameraDataMessage>();



        private void OnCameraMessage(object sender, CameraMessage e)
        {
            // Messages from other cameras are dropped once a camera has been latched by the first
            // with-target click.
            if (_cameraId == e.Id || _cameraId == -1)
            {
                // This runs before click handling, so in Adjust a click message first re-enters
                // Adjust with its own value and updates _enableOKButtonWithTarget. The click is
                // then judged against that fresh limit check.
                if (_getContinousValues)
                {
                    StateMachine.Fire(_triggerCameraWithValue, e);
                }

                // Only a change of button state to clicked counts, so a held button does not
                // repeat the trigger.
                if (e.ParsedData.Misc.ButtonStateChanged && e.ParsedData.Misc.Clicked)
                {
                    OnWantedMessage(e);
                }
            }
        }

        private void OnWantedMessage(CameraMessage e)
        {
            // A click is treated as without-target when no target is seen or when with-target
            // clicks are disabled. In that case it fires only if without-target clicks are
            // enabled.
            if (e.ParsedData.GotTarget && _enableOKButtonWithTarget)
            {
                // Latches the camera that produced the first accepted reading.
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

            // Marked handled even when neither branch fired a trigger.
            e.ParsedData.ClickHandled = true;
        }

        private void SubscribeToCameraFeed()
        {
            // Paired with UnSubscribeFromCameraFeed, which runs in EnterTargetFar and in CleanUp
            // on Abort.
            DeviceService.CameraMessage += OnCameraMessage;
        }

        private void UnSubscribeFromCameraFeed()
        {
            DeviceService.CameraMessage -= OnCameraMessage;
        }

        private void SetupStateMachine()
        {
            // These must be created before the Configure calls, because the OnEntryFrom
            // registrations below use them.
            _triggerCameraTarget = StateMachine.SetTriggerParameters<CameraMessage>(Trigger.ButtonPressedWithTarget);
            _triggerCameraWithValue = StateMachine.SetTriggerParameters<CameraMessage>(Trigger.CameraMessageReceived);

            // Init starts the measurement at RearLeft. PrerequisitesNotMet goes straight to Abort,
            // which returns to Idle.
            StateMachine.Configure(States.Idle)
                .PermitReentry(Trigger.Idle)
                .Permit(Trigger.Init, States.RearLeft)
                .Permit(Trigger.PrerequisitesNotMet, States.Abort);

            // RearLeft uses plain OnEntry because it is entered from Idle by Init, which carries
            // no message.
            StateMachine.Configure(States.RearLeft)
                .Permit(Trigger.ButtonPressedWithTarget, States.FrontLeft)
                .Permit(Trigger.Idle, States.Abort)
                .OnEntry(EnterRearLeft);

            // OnEntryFrom runs the entry action only when the state is entered through the
            // with-target trigger. That gives it the message which completed the previous reading.
            // Next is ignored here so it cannot throw.
            StateMachine.Configure(States.FrontLeft)
                .Permit(Trigger.ButtonPressedWithTarget, States.RearRight)
                .Permit(Trigger.Idle, States.Abort)
                .Ignore(Trigger.Next)
                .OnEntryFrom(_triggerCameraTarget, value => EnterFrontLeft(value));

            StateMachine.Configure(States.RearRight)
                .Permit(Trigger.ButtonPressedWithTarget, States.FrontRight)
                .Permit(Trigger.Idle, States.Abort)
                .Ignore(Trigger.Next)
                .OnEntryFrom(_triggerCameraTarget, value => EnterRearRight(value));

            StateMachine.Configure(States.FrontRight)
                .Permit(Trigger.ButtonPressedWithTarget, States.AdjustInit)
                .Permit(Trigger.Idle, States.Abort)
                .Ignore(Trigger.Next)
                .OnEntryFrom(_triggerCameraTarget, value => EnterFrontRight(value));

            // AdjustInit is left on the first continuous value, so the first computed angle is
            // produced by entering Adjust.
            StateMachine.Configure(States.AdjustInit)
                .Permit(Trigger.CameraMessageReceived, States.Adjust)
                .Permit(Trigger.Idle, States.Abort)
                .OnEntryFrom(_triggerCameraTarget, value => EnterAdjustInit(value));

            // Re-entry on every camera message reruns EnterAdjust with the new value. A
            // with-target click, only passed on while within limits, moves on to Sideways.
            StateMachine.Configure(States.Adjust)
                .Permit(Trigger.ButtonPressedWithTarget, States.Sideways)
                .PermitReentry(Trigger.CameraMessageReceived)
                .Permit(Trigger.Idle, States.Abort)
                .OnEntryFrom(_triggerCameraWithValue, value => EnterAdjust(value));

            // From here on, steps advance on clicks without target. TargetNear can also be left
            // with the Next button.
            StateMachine.Configure(States.Sideways)
                .Permit(Trigger.ButtonPressedNoTarget, States.Level)
                .Permit(Trigger.Idle, States.Abort)
                .OnEntry(EnterSideways);

            StateMachine.Configure(States.Level)
                .Permit(Trigger.ButtonPressedNoTarget, States.TargetNear)
                .Permit(Trigger.Idle, States.Abort)
                .OnEntry(EnterLevel);

            StateMachine.Configure(States.TargetNear)
                .Permit(Trigger.ButtonPressedNoTarget, States.TargetFar)
                .Permit(Trigger.Idle, States.Abort)
                .Permit(Trigger.Next, States.TargetFar)
                .OnEntry(EnterTargetNear);

            // TargetFar ignores further clicks, and its only exit is the Idle trigger into Abort.
            StateMachine.Configure(States.TargetFar)
                .Permit(Trigger.Idle, States.Abort)
                .Ignore(Trigger.ButtonPressedNoTarget)
                .OnEntry(EnterTargetFar);

            // Abort immediately fires Next from its entry action to return to Idle.
            StateMachine.Configure(States.Abort)
                .Permit(Trigger.Next, States.Idle)
                .OnEntry(EnterAbort);

            // Outside release mode, transitions are logged to the console and the state graph is
            // written as DOT text to a folder under the working directory.
            if (Global.CurrentRunMode != Global.RunMode.Release)
            {
                StateMachine.OnTransitioned(t => Console.WriteLine($"AccLdwsMan, OnTransitioned: {t.Source} -> {t.Destination} via {t.Trigger}({string.Join(", ", t.Parameters)})"));

                var info = StateMachine.GetInfo();
                string dotGraph = UmlDotGraph.Format(info);

                System.IO.Directory.CreateDirectory("StateMachineUMLs");
                System.IO.File.WriteAllText("StateMachineUMLs/AccLdwsManUMLGraph.txt", dotGraph);
            }
        }

        private void EnterRearLeft()
        {
            SubscribeToCameraFeed();

            // Each capture step applies its own set of six flags. The last two are true in every
            // configuration in this class.
            var conf = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(false, true, true, false, true, true).Build();
            DeviceService.ApplyCameraConfiguration(conf);
            setHtmlAction(StateMachine.State);
        }

        private void EnterFrontLeft(CameraMessage message)
        {
            // The message that fired the transition into FrontLeft is the reading taken in
            // RearLeft.
            _cameraData[States.RearLeft] = message.ParsedData;
            setHtmlAction(StateMachine.State);

            var conf = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(true, false, true, false, true, true).Build();
            DeviceService.ApplyCameraConfiguration(conf);
        }

        private void EnterRearRight(CameraMessage message)
        {
            _cameraData[States.FrontLeft] = message.ParsedData;
            setHtmlAction(StateMachine.State);

            var conf = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(false, true, false, true, true, true).Build();
            DeviceService.ApplyCameraConfiguration(conf);
        }

        private void EnterFrontRight(CameraMessage message)
        {
            _cameraData[States.RearRight] = message.ParsedData;
            setHtmlAction(StateMachine.State);

            var conf = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(true, false, false, true, true, true).Build();
            DeviceService.ApplyCameraConfiguration(conf);
        }

        private void EnterAdjustInit(CameraMessage message)
        {
            _cameraData[States.FrontRight] = message.ParsedData;
            setHtmlAction(StateMachine.State);

            // NaN marks that no angle has been computed yet.
            AdjustValue = double.NaN;
            // Argument order is FrontLeft, RearLeft, FrontRight, RearRight, which differs from the
            // capture order.
            _calculation = new AccLdwsManCalculation(_cameraData[States.FrontLeft], _cameraData[States.RearLeft],
                _cameraData[States.FrontRight], _cameraData[States.RearRight]);
            // Switches to continuous values and blocks with-target clicks until EnterAdjust finds
            // a value within limits.
            _getContinousValues = true;
            _enableOKButtonWithTarget = false;
        }

        private void EnterAdjust(CameraMessage message)
        {
            // With no target, MaxValue marks the value as unusable and the OK click stays blocked.
            if (message.ParsedData.T == TargetData.NoTarget)
            {
                AdjustValue = double.MaxValue;
                IsWithinLimits = false;
                _enableOKButtonWithTarget = false;
                return;
            }

            var radValue = _calculation!.AdjustedAngleAsRadians(message.ParsedData, double.NaN);

            var adjustValue = radValue.ToDegreesFromRad();
            // The reference axle exists here because Init routes to Abort when it is missing.
            var oosValue = GetReferenceAxle()!.OutOfSquare.ToDegreesFromMmm(); //Gets mm/m
            // Example: adjust angle 0.5 degrees and out-of-square 0.3 degrees give 0.2, which is
            // within 0.3. A result of -0.35 is outside it.
            var newValue = adjustValue - oosValue;
            AdjustValue = newValue;
            IsWithinLimits = System.Math.Abs(AdjustValue) < _adjustLimit;
            _enableOKButtonWithTarget = IsWithinLimits;
        }

        private void EnterSideways()
        {
            // Stops per-message angle updates and lets plain clicks advance the remaining steps.
            _getContinousValues = false;
            _enableOKButtonWithoutTarget = true;
            setHtmlAction(StateMachine.State);

            var conf = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(false, false, false, false, true, true).Build();
            DeviceService.ApplyCameraConfiguration(conf);

            // Scaled by 100 for display, so 0.025 becomes 2.5.
            AdjustValue = _calculation!.StartOffsetMeters * 100;

        }

        private void EnterLevel()
        {
            setHtmlAction(StateMachine.State);
        }
        private void EnterTargetNear()
        {
            // The Next button is shown only in TargetNear, the one step that permits the Next
            // trigger.
            ShowNextButton = true;
            setHtmlAction(StateMachine.State);
        }
        private void EnterTargetFar()
        {
            ShowNextButton = false;
            setHtmlAction(StateMachine.State);

            // The camera feed is released here, while the machine stays in TargetFar.
            UnSubscribeFromCameraFeed();
        }
        /// <summary>
        /// Unsubscribes, returns the machine to Idle through Next, then calls Exit.
        /// </summary>
        private void EnterAbort()
        {
            CleanUp();
            StateMachine.Fire(Trigger.Next);
            Exit();
        }

        /// <summary>
        /// The fire is not awaited; the returned task is already complete.
        /// </summary>
        protected override Task NextStepAsync(object o)
        {
            StateMachine.FireAsync(Trigger.Next);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Base activation runs first, then Init starts the state machine.
        /// </summary>
        public override async Task ActivateAsync()
        {
            await base.ActivateAsync();

            Init();

            Global.HelpSystemService.SetBookmark(HomeBase.Interfaces.CamAlignerBookMark.AccLdwsManControl);
        }

        /// <summary>
        /// Resets all flags, the camera latch and stored readings so each activation starts a fresh
        /// measurement. It then starts at RearLeft or aborts.
        /// </summary>
        private async void Init()
        {
            _getContinousValues = false;
            _enableOKButtonWithoutTarget = false;
            _enableOKButtonWithTarget = true;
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

        /// <summary>
        /// Prerequisite is a reference axle whose out-of-square value is a number.
        /// </summary>
        public static bool PreRequisitesMet()
        {
            return GetReferenceAxle() != null;
        }

        public static bool PreRequisitesNotMet()
        {
            return !PreRequisitesMet();
        }

        /// <summary>
        /// Prefers the after-frame axles and falls back to the before-frame axles; returns null if
        /// neither has a usable reference axle.
        /// </summary>
        private static IMeasureAxle? GetReferenceAxle()
        {
            var axle = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter.Axles
                   .FirstOrDefault(x => x.ReferenceAxle && !double.IsNaN(x.OutOfSquare));
            axle ??= Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.Axles
                   .FirstOrDefault(x => x.ReferenceAxle && !double.IsNaN(x.OutOfSquare));
            return axle;

        }

        private void CleanUp()
        {
            UnSubscribeFromCameraFeed();
        }

        #region IHtmlContainer

        /// <summary>
        /// AdjustInit and Adjust share one help text. Idle and Abort get an empty string.
        /// </summary>
        protected override string FetchInstruction(States state)
        {
            switch (state)
            {
                case States.RearLeft:
                    return Language.CA_ToeCamberRoll_HelpTexts_2;
                case States.FrontLeft:
                    return Language.CA_ToeCamberRoll_HelpTexts_1;
                case States.RearRight:
                    return Language.CA_ToeCamberRoll_HelpTexts_4;
                case States.FrontRight:
                    return Language.CA_ToeCamberRoll_HelpTexts_3;
                case States.AdjustInit:
                case States.Adjust:
                    return Language.CA_ManMFC_HelpTexts_5;
                case States.Sideways:
                    return Language.CA_ManMFC_HelpTexts_6;
                case States.Level:
                    return Language.CA_ManMFC_HelpTexts_7;
                case States.TargetNear:
                    return Language.CA_ManMFC_HelpTexts_8;
                case States.TargetFar:
                    return Language.CA_ManMFC_HelpTexts_9;
                default:
                    return string.Empty;
            }
        }

        protected override void SetHtmlPreview(States state)
        {
            setHtmlAction(state);
        }

        /// <summary>
        /// Idle and Abort deactivate the HTML container; every other state selects its step.
        /// </summary>
        protected void setHtmlAction(States state)
        {
            IsHtmlContainerActive = true;
            switch (state)
            {
                case States.RearLeft: HtmlAction = AccLdwsManHtmlAction.MeasureRearLeft; break;
                case States.FrontLeft: HtmlAction = AccLdwsManHtmlAction.MeasureFrontLeft; break;
                case States.RearRight: HtmlAction = AccLdwsManHtmlAction.MeasureRearRight; break;
                case States.FrontRight: HtmlAction = AccLdwsManHtmlAction.MeasureFrontRight; break;
                case States.AdjustInit:
                case States.Adjust: HtmlAction = AccLdwsManHtmlAction.Adjust; break;
                case States.Sideways: HtmlAction = AccLdwsManHtmlAction.Sideways; break;
                case States.Level: HtmlAction = AccLdwsManHtmlAction.Level; break;
                case States.TargetNear: HtmlAction = AccLdwsManHtmlAction.TargetNear; break;
                case States.TargetFar: HtmlAction = AccLdwsManHtmlAction.TargetFar; break;
                default: IsHtmlContainerActive = false; break;
            }
        }

        /// <summary>
        /// Index 5 always gives Adjust, so AdjustInit does not round-trip. Indexes 3 and 4 map
        /// FrontRight before RearRight, although RearRight is measured first. Out-of-range indexes
        /// fall back to Idle.
        /// </summary>
        protected override States IndexToStates(int index)
        {
            switch (index)
            {
                case 0: return States.Idle;
                case 1: return States.RearLeft;
                case 2: return States.FrontLeft;
                case 3: return States.FrontRight;
                case 4: return States.RearRight;
                case 5: return States.Adjust;
                case 6: return States.Sideways;
                case 7: return States.Level;
                case 8: return States.TargetNear;
                case 9: return States.TargetFar;
                default: return States.Idle;
            }
        }

        /// <summary>
        /// Abort has no case and maps to 0 like Idle.
        /// </summary>
        protected override int StateToIndex(States state)
        {
            switch (state)
            {
                case States.Idle: return 0;
                case States.RearLeft: return 1;
                case States.FrontLeft: return 2;
                case States.FrontRight: return 3;
                case States.RearRight: return 4;
                case States.Adjust:
                case States.AdjustInit: return 5;
                case States.Sideways: return 6;
                case States.Level: return 7;
                case States.TargetNear: return 8;
                case States.TargetFar: return 9;
                default: return 0;
            }
        }

        #endregion



    }
}
