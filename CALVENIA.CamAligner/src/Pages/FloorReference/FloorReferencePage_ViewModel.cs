/*
 * Runs the floor-reference measurement as a small state machine. Activation moves from Idle into
 * Step1Measure, which resets the angles, shows the Next button and subscribes to inclinometer
 * messages from the device service. Each message is checked against a camber limit, and an
 * in-range reading taken on the inclinometer's OK button or after Next stores session data on the
 * current vehicle and fires ValueReceived, moving to Step2Done. The subscription is kept across
 * that move and dropped when Step1Measure is left another way or Step2Done is left. Previous leads
 * to Exit, and each state picks the HTML sequence and help text shown.
 */
using CALVENIA.CamAligner.HtmlContainerUtils.FloorReference;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Stateless;
using Stateless.Graph;
using System.Threading.Tasks;
using CallaRio.CameraController.Controller.Api;

namespace CALVENIA.CamAligner.Pages.FloorReference
{
    public class FloorReferencePage_ViewModel : MeasurementFlowViewModelBase<FloorReferencePage_ViewModel.States, FloorReferencePage_ViewModel.Trigger>
    {
        public FloorReferencePage_ViewModel() : base(FloorReferencePage_ViewModel.States.Idle, FloorReferencePage_ViewModel.Trigger.Idle, "main")
        {
            _tcDeviceService = Global.TCDeviceService;

            SetupStateMachine();
            // Built from the enum so the XAML converter can turn a state name into its step index:
            // Idle and Exit map to 0, Step1Measure to 1 and Step2Done to 2. It is static, so each
            // new instance rebuilds the same table, and it stays null until the first instance is
            // constructed.
            ConversionValues = Enum.GetValues(typeof(States)).Cast<States>().ToDictionary(state => state.ToString(), state => StateToIndex(state));
            ViewStateChanged += (sender, state) => UpdateStateDependentProperties(null);
            // NaN marks that no reading exists yet; entering Step1Measure later replaces both
            // values with 0.0.
            AngleAxes = double.NaN;
            AngleVehicle = double.NaN;
            _takeValue = false;
        }

        #region Properties

        private readonly ITCDeviceService _tcDeviceService;
        private VehicleSessionData _sessionData;
        /// <summary>
        /// Set by NextStepAsync to ask that the next in-range inclinometer message be taken as the
        /// value; cleared when a value is taken or when a reading falls outside the camber limit.
        /// </summary>
        private bool _takeValue;
        internal static Dictionary<string, int> ConversionValues { get; private set; }

        /// <summary>
        /// Camber window a reading must fall inside before Next is enabled or a value can be taken.
        /// </summary>
        private readonly Limit _inclinometerStandingCamberCheckLimit = new Limit(-1.0, 1.0);
        private FloorReferenceHtmlActions _htmlSequence;
        public FloorReferenceHtmlActions HtmlSequence
        {
            get => _htmlSequence;
            set
            {
                if (HtmlSequence == value) { return; }
                _htmlSequence = value;
                NotifyPropertyChanged();
            }
        }

        private bool _isNextButtonVisible;
        public bool IsNextButtonVisible
        {
            get => _isNextButtonVisible;
            private set
            {
                _isNextButtonVisible = value;
                NotifyPropertyChanged();
            }
        }

        private bool _isNextButtonEnabled;
        public bool IsNextButtonEnabled
        {
            get => _isNextButtonEnabled;
            set
            {
                _isNextButtonEnabled = value;
                NotifyPropertyChanged();
            }
        }

        private double _angleAxes;
        public double AngleAxes
        {
            get => _angleAxes;
            set
            {
                _angleAxes = value;
                NotifyPropertyChanged();
            }
        }

        private double _angleVehicle;
        public double AngleVehicle
        {
            get => _angleVehicle;
            set
            {
                _angleVehicle = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Null when there is no current order; OnInclinometerMessage writes the captured session
        /// data here.
        /// </summary>
        public IMeasureVehicle Vehicle => Global.DbHandler.CurrentOrder?.Vehicle;

        #endregion

        #region States

        public enum States
        {
            Idle = 0,
            Step1Measure,
            Step2Done,
            Exit = -1
        }

        private void SetupStateMachine()
        {
            // Idle ignores ValueReceived, so a late inclinometer message does not move the page,
            // and it re-enters itself on Idle.
            StateMachine.Configure(States.Idle)
                .PermitReentry(Trigger.Idle)
                .Permit(Trigger.Init, States.Step1Measure)
                .Ignore(Trigger.ValueReceived);

            // Next is ignored in this state because pressing it only arms _takeValue; the move to
            // Step2Done happens when a later in-range message fires ValueReceived.
            StateMachine.Configure(States.Step1Measure)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.ValueReceived, States.Step2Done)
                .Permit(Trigger.Previous, States.Exit)
                .Ignore(Trigger.Next)
                .OnExit(t => { if (t.Trigger != Trigger.ValueReceived) { StopInclinometer(); } })
                .OnEntry(EnterStep1AimCameras);

            // ValueReceived is ignored here, so a further OK press re-records the reading without
            // a transition; leaving Step2Done ends the subscription begun in step 1.
            StateMachine.Configure(States.Step2Done)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.Previous, States.Exit)
                .Ignore(Trigger.ValueReceived)
                .OnExit(StopInclinometer)
                .OnEntry(EnterStep2AdjustAndSave);

            StateMachine.Configure(States.Exit)
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(Exit);

            // Runs after every transition, in addition to the view-state hook attached in the
            // constructor, which passes null because no transition exists there.
            StateMachine.OnTransitioned(UpdateStateDependentProperties);

            // Outside Release mode the configured graph is written in DOT form to a text file; the
            // directory is created first so the write has a folder to go into.
            if (Global.CurrentRunMode != Global.RunMode.Release)
            {
                var model = StateMachine.GetInfo();
                var graph = UmlDotGraph.Format(model);
                Directory.CreateDirectory(@"StateMachineUMLs");
                File.WriteAllText(@"StateMachineUMLs/TotalToe_UMLGraph.txt", graph);
            }
        }

        #endregion

        #region Trigger

        public enum Trigger
        {
            Idle = 0,
            Init,
            ValueReceived,
            Previous,
            Next
        }

        #endregion

        #region ActionsOnEnter

        private void UpdateStateDependentProperties(StateMachine<States, Trigger>.Transition obj)
        {
        }

        private void EnterStep1AimCameras()
        {
            // Clears the old angles and any pending take request before subscribing, so an earlier
            // Next press cannot capture the first reading of this step.
            ResetValues();
            IsNextButtonVisible = true;
            SetHtmlAction(StateMachine.State);
            StartInclinometer();
        }

        private void EnterStep2AdjustAndSave()
        {
            // Hides the Next button once the value has been taken.
            IsNextButtonVisible = false;
            SetHtmlAction(StateMachine.State);
        }

        #endregion

        #region Helper

        private void StartInclinometer()
        {
            // Paired with StopInclinometer; both use the same method group, so the removal there
            // detaches exactly the handler added here.
            _tcDeviceService.InclinometerMessage += OnInclinometerMessage;
        }

        private void StopInclinometer()
        {
            _tcDeviceService.InclinometerMessage -= OnInclinometerMessage;
        }

        private void OnInclinometerMessage(object sender, InclinometerMessage e)
        {
            // An out-of-range camber disables Next and drops a pending take request, so the user
            // has to press Next again once the reading is back in range.
            if (!_inclinometerStandingCamberCheckLimit.IsWithin(e.ParsedData.Incl.Camber))
            {
                IsNextButtonEnabled = false;
                _takeValue = false;
                return;
            }

            IsNextButtonEnabled = true;

            // && binds tighter than ||, so a value is taken either on a change to the pressed
            // OK-button state or when Next has set _takeValue; both cases only get here with
            // camber inside the limit.
            if (e.ParsedData.Misc.ButtonStateChanged && e.ParsedData.Misc.ButtonState == CallaRio.CameraController.Adapter.Enums.InclinometerOKButtonState.Pressed || _takeValue == true)
            {
                _takeValue = false;
                // Camber becomes the axes angle and Beta the vehicle angle; ValueReceived is fired
                // last, so the properties and vehicle data are set before Step2Done is entered.
                _sessionData = new VehicleSessionData(e);
                AngleAxes = e.ParsedData.Incl.Camber;
                AngleVehicle = e.ParsedData.Incl.Beta;
                Vehicle.TempSessionData = _sessionData;
                StateMachine.Fire(Trigger.ValueReceived);
            }
        }

        private void ResetValues()
        {
            AngleVehicle = 0.0;
            AngleAxes = 0.0;
            _takeValue = false;
        }

        #endregion

        #region Overrides

        public override async Task ActivateAsync()
        {
            await base.ActivateAsync();
            // Init moves Idle to Step1Measure, whose entry action subscribes to the inclinometer.
            await StateMachine.FireAsync(Trigger.Init);

            Global.HelpSystemService.SetBookmark(CamAlignerBookMark.ReferenceAFloor);
        }

        protected override async Task PreviousStepAsync(object obj)
        {
            await StateMachine.FireAsync(Trigger.Previous);
        }

        protected override async Task NextStepAsync(object obj)
        {
            // Next only arms _takeValue; the Next trigger fired afterwards is ignored in
            // Step1Measure, so the capture happens on the next in-range inclinometer message.
            if (_takeValue == false)
            {
                _takeValue = true;
            }
            await StateMachine.FireAsync(Trigger.Next);
        }

        /// <summary>
        /// Only the two working states count as steps; Idle and Exit do not.
        /// </summary>
        protected override bool StateIsStep(States state)
        {
            switch (state)
            {
                case States.Step1Measure:
                    return true;
                case States.Step2Done:
                    return true;
                default:
                    return false;
            }
        }

        protected override string FetchInstruction(States state)
        {
            switch (state)
            {
                case States.Step1Measure:
                    return Language.CA_FloorReference_HelpTexts_1;
                case States.Step2Done:
                    return Language.CA_FloorReference_HelpTexts_2;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// A preview uses the same mapping as entering the state, so a previewed step shows its own
        /// HTML sequence.
        /// </summary>
        protected override void SetHtmlPreview(States state)
        {
            SetHtmlAction(state);
        }


        protected void SetHtmlAction(States state)
        {
            // The container is switched on first and switched off again for states without a
            // sequence, which are Idle and Exit.
            IsHtmlContainerActive = true;
            switch (state)
            {
                case States.Step1Measure:
                    HtmlSequence = FloorReferenceHtmlActions.MountClinometer;
                    break;
                case States.Step2Done:
                    HtmlSequence = FloorReferenceHtmlActions.ClickOk;
                    break;
                default:
                    IsHtmlContainerActive = false;
                    break;
            }
        }

        /// <summary>
        /// Inverse of StateToIndex for 1 and 2; every other index, including 0, gives Idle, so Exit
        /// is never reached by index.
        /// </summary>
        protected override States IndexToStates(int index)
        {
            switch (index)
            {
                case 1:
                    return States.Step1Measure;
                case 2:
                    return States.Step2Done;
                default:
                    return States.Idle;
            }
        }

        protected override int StateToIndex(States state)
        {
            switch (state)
            {
                case States.Step1Measure:
                    return 1;
                case States.Step2Done:
                    return 2;
                default:
                    return 0;
            }
        }


        #endregion
    }
}
