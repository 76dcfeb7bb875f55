/*
 * Runs a guided, camera-based alignment measurement for an articulated vehicle as a Stateless
 * state machine that goes from Idle through six steps to Exit. Leaving Idle subscribes to the
 * device service's camera messages and entering Idle unsubscribes, so readings reach the handler
 * only while the flow is active. Each step's entry action sets the step counter, may apply a
 * camera target configuration, and selects an HTML action; a camera button click then stores a
 * reading and fires the trigger that advances the flow. The step 2 click stores a reference
 * reading, the step 3 click turns it and a near reading into a toe model, and steps 4 and 5 report
 * the toe difference from that model in AdjustValue. The reference axle, chosen by command or by
 * the AxleType string, decides the camera targets, the argument order of the toe calculation and
 * the help text.
 */
using CALVENIA.CamAligner.Sound;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.WPFUtilities.MVVMBase;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using CALVENIA.CamAligner.HtmlContainerUtils.AlignArticulated;
using CALVENIA.Math;
using Stateless.Graph;
using CallaRio.CameraController.Adapter.Calculations;
using CallaRio.CameraController.Adapter.Calculations.Models;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Controller.Api;
using CameraMessage = CallaRio.CameraController.Controller.Api.CameraMessage;

namespace CALVENIA.CamAligner.Pages.AlignArticulated
{
    public class AlignArticulatedPage_ViewModel :
        MeasurementFlowViewModelBase<AlignArticulatedPage_ViewModel.States,
            AlignArticulatedPage_ViewModel.Trigger>
    {
        public enum States
        {
            Idle,
            Step1SelectReferenceAxle,
            Step2MountAndAim,
            Step3ReverseDirection,
            Step4MoveTargetFurtherAway,
            Step5MoveTruck,
            Step6Done,
            /// <summary>
            /// Exit sits at -1, outside the step numbering; StateToIndex maps it, like Idle, to 0.
            /// </summary>
            Exit = -1
        }

        public enum Trigger
        {
            Idle,
            Init,
            ButtonPressed,
            ValueReceived,
            Previous,
            Next,
            ResultOk,
            AxleSelected
        }

        #region Private variables

        /// <summary>
        /// Reference axle chosen in step 1; with NotSet no camera targets are set and no near model
        /// is computed, so AdjustValue keeps its previous value.
        /// </summary>
        private SelectedAxle _selectedAxle = SelectedAxle.NotSet;
        /// <summary>
        /// Reading captured by the step 2 click; it is paired with the near reading in step 3 and
        /// is the first argument of every toe calculation in steps 4 and 5.
        /// </summary>
        private CameraDataMessage _reverseReferenceMessage;
        private CameraDataMessage _nearMessage;
        /// <summary>
        /// Toe model built in step 3; while it is null UpdateAlignmentValue returns without
        /// touching AdjustValue.
        /// </summary>
        private ToeCamberModel _nearModel;

        #endregion

        /// <summary>
        /// The state machine is configured before any trigger can fire. ConversionValues is static
        /// but rebuilt on each construction, mapping state names to indices, e.g.
        /// "Step3ReverseDirection" to 3 and both "Idle" and "Exit" to 0.
        /// </summary>
        public AlignArticulatedPage_ViewModel() : base(States.Idle, Trigger.Idle, "main")
        {
            SetupStateMachine();
            ConversionValues = Enum.GetValues(typeof(States)).Cast<States>()
                .ToDictionary(state => state.ToString(), state => StateToIndex(state));
            // Both commands set the axle and fire AxleSelected, which only step 1 permits, moving
            // the flow to step 2.
            SelectTruckReferenceCommand =
                new AsyncCommand(async () => await SelectReferenceAxle(SelectedAxle.OnTruck));
            SelectTrailerReferenceCommand =
                new AsyncCommand(async () => await SelectReferenceAxle(SelectedAxle.OnTrailer));
        }


        #region Commands

        public ICommand SelectTruckReferenceCommand { get; }
        public ICommand SelectTrailerReferenceCommand { get; }

        #endregion

        #region Dynamic properties

        /// <summary>
        /// Assigning the current value raises no notification, so going from step 5 to step 6,
        /// which both use setBargraph, does not re-notify the view.
        /// </summary>
        public AlignArticulatedHtmlAction HtmlAction
        {
            get => _htmlAction;
            set
            {
                if (HtmlAction == value)
                {
                    return;
                }

                _htmlAction = value;
                NotifyPropertyChanged(nameof(HtmlAction));
            }
        }

        public string AxleType
        {
            get => _axleType;
            // Unlike the other setters this one has side effects: it maps the string to the axle
            // and fires AxleSelected without awaiting it, so the move to step 2 and its camera
            // configuration may still be running when the setter returns.
            set
            {
                _axleType = value;
                NotifyPropertyChanged(nameof(AxleType));
                SetAxleLocal();
                StateMachine.FireAsync(Trigger.AxleSelected);
            }
        }

        /// <summary>
        /// Only the exact strings "second" and "first" select trailer and truck; any other value,
        /// including null or a different casing, gives NotSet, and the setter still fires
        /// AxleSelected afterwards.
        /// </summary>
        private void SetAxleLocal()
        {
            if (AxleType == "second")
            {
                _selectedAxle = SelectedAxle.OnTrailer;
            }
            else if (AxleType == "first")
            {
                _selectedAxle = SelectedAxle.OnTruck;
            }
            else
            {
                _selectedAxle = SelectedAxle.NotSet;
            }
        }


        /// <summary>
        /// Set to 1, 2 and 3 on entry to steps 2, 3 and 4, one below the state index; step 5 leaves
        /// it at 3.
        /// </summary>
        public int MeasuringStep
        {
            get => _measuringStep;
            set
            {
                _measuringStep = value;
                NotifyPropertyChanged(nameof(MeasuringStep));
            }
        }
        /// <summary>
        /// Equal values are skipped, so the live updates in step 5 notify the view only when the
        /// toe difference changes.
        /// </summary>
        public double AdjustValue
        {
            get => _adjustValue;
            set
            {
                if (AdjustValue == value)
                {
                    return;
                }

                _adjustValue = value;
                NotifyPropertyChanged(nameof(AdjustValue));
            }
        }

        /// <summary>
        /// Reset from the configured toe unit each time the page is activated.
        /// </summary>
        public AngleUnit Unit
        {
            get => _unit;
            set
            {
                _unit = value;
                NotifyPropertyChanged(nameof(Unit));
            }
        }

        #endregion
        private void SetupStateMachine()
        {
            // PermitReentry runs the exit action and then the entry action, so subscribe and
            // unsubscribe pair up and the handler is not left attached twice. Init is the only way
            // out of Idle; it enters step 1 and subscribes to camera messages.
            StateMachine.Configure(States.Idle)
                .PermitReentry(Trigger.Idle)
                .Permit(Trigger.Init, States.Step1SelectReferenceAxle)
                .OnEntry(StopCameras)
                .OnExit(StartCameras);

            // Every step permits Idle, and Previous to Exit; the forward trigger differs:
            // AxleSelected here, ValueReceived in steps 2 to 4 and ButtonPressed in step 5.
            StateMachine.Configure(States.Step1SelectReferenceAxle)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.Previous, States.Exit)
                .Permit(Trigger.AxleSelected, States.Step2MountAndAim)
                .OnEntry(EnterStep1SelectReferenceAxle);

            StateMachine.Configure(States.Step2MountAndAim)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.ValueReceived, States.Step3ReverseDirection)
                .Permit(Trigger.Previous, States.Exit)
                .OnEntry(EnterStep2MountAndAim);

            StateMachine.Configure(States.Step3ReverseDirection)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.ValueReceived, States.Step4MoveTargetFurtherAway)
                .Permit(Trigger.Previous, States.Exit)
                .OnEntry(EnterStep3ReverseDirection);

            StateMachine.Configure(States.Step4MoveTargetFurtherAway)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.ValueReceived, States.Step5MoveTruck)
                .Permit(Trigger.Previous, States.Exit)
                .OnEntry(EnterStep4MoveTargetFurtherAway);
            // ValueReceived is configured as ignored, since Stateless throws for a trigger a state
            // does not handle; in this step non-click readings refresh AdjustValue instead of
            // advancing.
            StateMachine.Configure(States.Step5MoveTruck)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.ButtonPressed, States.Step6Done)
                .Permit(Trigger.Previous, States.Exit)
                .Ignore(Trigger.ValueReceived)
                .OnEntry(EnterStep5MoveTruck);

            // Step 6 has no entry action and no case in the camera handler, so readings arriving
            // here change nothing.
            StateMachine.Configure(States.Step6Done)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.Previous, States.Exit);

            // Runs the inherited Exit action; Idle is the only way out, and entering it
            // unsubscribes the camera handler.
            StateMachine.Configure(States.Exit)
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(Exit);

            // In any run mode other than Release, the machine's graph is written as DOT text to a
            // folder relative to the working directory.
            if (Global.CurrentRunMode == Global.RunMode.Release)
            {
                return;
            }

            string graph = UmlDotGraph.Format(StateMachine.GetInfo());
            Directory.CreateDirectory("StateMachineUMLs");
            File.WriteAllText("StateMachineUMLs/AlignArticulated_UMLGraph.txt", graph);
        }
        private void StopCameras()
        {
            DeviceService.CameraMessage -=
                DeviceServiceOnCameraMessage;
        }

        private void StartCameras()
        {
            DeviceService.CameraMessage +=
                DeviceServiceOnCameraMessage;
        }

        /// <summary>
        /// Readings without a target are dropped before the state is checked, clicks included, so a
        /// click only counts while the target is seen.
        /// </summary>
        private void DeviceServiceOnCameraMessage(object sender, CameraMessage e)
        {
            if (!e.ParsedData.GotTarget)
            {
                return;
            }

            switch (StateMachine.State)
            {
                // The reference reading is stored before firing because step 3's calculation needs
                // it.
                case States.Step2MountAndAim when IsValidClick(e):
                    _reverseReferenceMessage = e.ParsedData;
                    Player.Beep();
                    StateMachine.Fire(Trigger.ValueReceived);

                    break;
                // The near model is computed before firing so that step 4 can use it; with an
                // unset axle it stays null.
                case States.Step3ReverseDirection when IsValidClick(e):
                    _nearMessage = e.ParsedData;
                    Player.Beep();
                    CalculateNearModel();
                    StateMachine.Fire(Trigger.ValueReceived);
                    break;
                // A step 4 click updates AdjustValue once from that reading and then moves to step
                // 5.
                case States.Step4MoveTargetFurtherAway when IsValidClick(e):
                    Player.Beep();
                    UpdateAlignmentValue(e.ParsedData);
                    StateMachine.Fire(Trigger.ValueReceived);
                    break;
                // A click finishes the measurement without a final update; any other reading with
                // a target refreshes AdjustValue live.
                case States.Step5MoveTruck:
                    if (IsValidClick(e))
                    {
                        Player.Beep();
                        StateMachine.Fire(Trigger.ButtonPressed);
                        break;
                    }

                    UpdateAlignmentValue(e.ParsedData);
                    break;
            }
        }

        /// <summary>
        /// Both flags must hold, so a message that repeats a clicked state without a change does
        /// not count as a new click.
        /// </summary>
        private bool IsValidClick(CameraMessage message)
        {
            return message.ParsedData.Misc.ButtonStateChanged && message.ParsedData.Misc.Clicked;
        }

        /// <summary>
        /// Called on activation before Init, so step 1 starts with no axle and no stored readings.
        /// </summary>
        private void ResetMeasuredValues()
        {
            _selectedAxle = SelectedAxle.NotSet;
            _reverseReferenceMessage = null;
            _nearMessage = null;
            _nearModel = null;
            Unit = Global.HomeBaseConfiguration.UnitTOE;
        }

        /// <summary>
        /// Example: a near toe of 0.30 and a current toe of 0.10 give AdjustValue 0.20; zero means
        /// the current reading matches the near model. Here the reference reading comes first
        /// whatever the axle.
        /// </summary>
        private void UpdateAlignmentValue(CameraDataMessage alignMessage)
        {
            if (_nearModel == null)
            {
                return;
            }

            var calculatedAlignModel =
                ToeCamberCalculator.CalculateToeCamber(_reverseReferenceMessage, alignMessage);
            AdjustValue = _nearModel.Toe - calculatedAlignModel.Toe;
        }

        /// <summary>
        /// The argument order depends on the axle: for the trailer the near reading comes first,
        /// for the truck the reference comes first. With NotSet nothing is assigned and the
        /// previous model stays.
        /// </summary>
        private void CalculateNearModel()
        {
            if (_nearMessage == null || _reverseReferenceMessage == null)
            {
                return;
            }

            if (_selectedAxle == SelectedAxle.OnTrailer)
            {
                _nearModel = ToeCamberCalculator.CalculateToeCamber(_nearMessage, _reverseReferenceMessage);
            }
            else if (_selectedAxle == SelectedAxle.OnTruck)
            {
                _nearModel = ToeCamberCalculator.CalculateToeCamber(_reverseReferenceMessage, _nearMessage);
            }
        }

        #region StateMachine actions

        private void EnterStep1SelectReferenceAxle()
        {
            SetHtmlAction(StateMachine.State);
        }
        /// <summary>
        /// The axles' flag sets differ only in the first two values, and step 3 swaps those two
        /// again, so each step reads the opposite pair. With NotSet neither call runs and the
        /// builder's defaults are applied.
        /// </summary>
        private void EnterStep2MountAndAim()
        {
            MeasuringStep = 1;
            CameraConfiguration.Builder cameraConfigurationBuilder =
                new CameraConfiguration.Builder();

            if (_selectedAxle == SelectedAxle.OnTrailer)
            {
                cameraConfigurationBuilder.WithCameraRuleTargets(false, true, true, false, true,
                    true);
            }
            else if (_selectedAxle == SelectedAxle.OnTruck)
            {
                cameraConfigurationBuilder.WithCameraRuleTargets(true, false, true, false, true,
                    true);
            }

            var config = cameraConfigurationBuilder.Build();
            DeviceService.ApplyCameraConfiguration(config, Array.Empty<int>());
            SetHtmlAction(StateMachine.State);
        }

        private void EnterStep3ReverseDirection()
        {
            MeasuringStep = 2;
            CameraConfiguration.Builder cameraConfigurationBuilder =
                new CameraConfiguration.Builder();
            if (_selectedAxle == SelectedAxle.OnTrailer)
            {
                cameraConfigurationBuilder.WithCameraRuleTargets(true, false, true, false, true,
                    true);
            }
            else if (_selectedAxle == SelectedAxle.OnTruck)
            {
                cameraConfigurationBuilder.WithCameraRuleTargets(false, true, true, false, true,
                    true);
            }

            var config = cameraConfigurationBuilder.Build();
            DeviceService.ApplyCameraConfiguration(config, Array.Empty<int>());
            SetHtmlAction(StateMachine.State);
        }

        /// <summary>
        /// Keeps the step 3 camera configuration; only the step counter and the HTML action change.
        /// </summary>
        private void EnterStep4MoveTargetFurtherAway()
        {
            MeasuringStep = 3;
            SetHtmlAction(StateMachine.State);
        }

        private void EnterStep5MoveTruck()
        {
            SetHtmlAction(StateMachine.State);
        }
        #endregion
        
        #region Commads functions

        /// <summary>
        /// Takes the same AxleSelected path as the AxleType setter, but awaits the transition.
        /// </summary>
        private async Task SelectReferenceAxle(SelectedAxle axle)
        {
            _selectedAxle = axle;

            await StateMachine.FireAsync(Trigger.AxleSelected);
        }
        #endregion
        #region Implement abstract functions

        /// <summary>
        /// Order matters: base activation first, then the reset, then Init, which leaves Idle,
        /// subscribes to camera messages and enters step 1.
        /// </summary>
        public override async Task ActivateAsync()
        {
            await base.ActivateAsync();
            ResetMeasuredValues();
            await StateMachine.FireAsync(Trigger.Init);
            Global.HelpSystemService.SetBookmark(CamAlignerBookMark.AlignArticulated);
        }

        protected override async Task PreviousStepAsync(object obj)
        {
            await StateMachine.FireAsync(Trigger.Previous);
        }

        protected override async Task NextStepAsync(object obj)
        {
            await StateMachine.FireAsync(Trigger.Next);
        }

        /// <summary>
        /// Every state except Idle and Exit counts as a step.
        /// </summary>
        protected override bool StateIsStep(States state)
        {
            return state switch
            {
                States.Idle => false,
                States.Exit => false,
                _ => true
            };
        }

        /// <summary>
        /// The HTML container is switched on first and turned back off in the default branch, which
        /// covers Idle and Exit.
        /// </summary>
        protected void SetHtmlAction(States state)
        {
            IsHtmlContainerActive = true;

            switch (state)
            {
                case States.Step1SelectReferenceAxle:
                    HtmlAction = AlignArticulatedHtmlAction.SelectAxle;
                    break;
                case States.Step2MountAndAim:
                    HtmlAction = AlignArticulatedHtmlAction.MeasureAim1;
                    break;
                case States.Step3ReverseDirection:
                    HtmlAction = AlignArticulatedHtmlAction.MeasureAim2;
                    break;
                case States.Step4MoveTargetFurtherAway:
                    HtmlAction = AlignArticulatedHtmlAction.MeasureAim3;
                    break;
                case States.Step5MoveTruck:
                    HtmlAction = AlignArticulatedHtmlAction.setBargraph;
                    break;
                case States.Step6Done:
                    HtmlAction = AlignArticulatedHtmlAction.setBargraph;
                    break;
                default:
                    IsHtmlContainerActive = false;
                    break;
            }
        }

        /// <summary>
        /// Steps 2 to 4 choose truck or trailer help text; with no axle selected they return an
        /// empty string.
        /// </summary>
        protected override string FetchInstruction(States state)
        {
            return state switch
            {
                States.Step1SelectReferenceAxle =>
                    Language.CA_ArticulatedVehicle_HelpTexts_9,
                States.Step2MountAndAim =>
                    (_selectedAxle == SelectedAxle.OnTruck) ? Language.CA_ArticulatedVehicle_HelpTexts_1 :
                    (_selectedAxle == SelectedAxle.OnTrailer) ? Language.CA_ArticulatedVehicle_HelpTexts_4 :
                    string.Empty,
                States.Step3ReverseDirection =>
                    (_selectedAxle == SelectedAxle.OnTruck) ? Language.CA_ArticulatedVehicle_HelpTexts_2 :
                    (_selectedAxle == SelectedAxle.OnTrailer) ? Language.CA_ArticulatedVehicle_HelpTexts_5 :
                    string.Empty,
                States.Step4MoveTargetFurtherAway =>
                    (_selectedAxle == SelectedAxle.OnTruck) ? Language.CA_ArticulatedVehicle_HelpTexts_3 :
                    (_selectedAxle == SelectedAxle.OnTrailer) ? Language.CA_ArticulatedVehicle_HelpTexts_6 :
                    string.Empty,
                States.Step5MoveTruck =>
                    Language.CA_ArticulatedVehicle_HelpTexts_7,
                States.Step6Done =>
                    Language.CA_ArticulatedVehicle_HelpTexts_8,
                _ => string.Empty
            };
        }

        protected override void SetHtmlPreview(States state)
        {
            SetHtmlAction(state);
        }

        /// <summary>
        /// Inverse of StateToIndex for 1 to 6; 0 and any other index give Idle, so Exit's index 0
        /// comes back as Idle.
        /// </summary>
        protected override States IndexToStates(int index)
        {
            return index switch
            {
                1 => States.Step1SelectReferenceAxle,
                2 => States.Step2MountAndAim,
                3 => States.Step3ReverseDirection,
                4 => States.Step4MoveTargetFurtherAway,
                5 => States.Step5MoveTruck,
                6 => States.Step6Done,
                _ => States.Idle
            };
        }

        protected override int StateToIndex(States state)
        {
            return state switch
            {
                States.Step1SelectReferenceAxle => 1,
                States.Step2MountAndAim => 2,
                States.Step3ReverseDirection => 3,
                States.Step4MoveTargetFurtherAway => 4,
                States.Step5MoveTruck => 5,
                States.Step6Done => 6,
                _ => 0
            };
        }

        #endregion


        private enum SelectedAxle
        {
            NotSet,
            OnTruck,
            OnTrailer
        }

        private AlignArticulatedHtmlAction _htmlAction;
        private string _axleType;
        private int _measuringStep;
        private double _adjustValue;
        private AngleUnit _unit;
        internal static Dictionary<string, int> ConversionValues;
    }
}
