/*
 * Drives the floor reference measurement as a Stateless state machine. Activation fires Init,
 * which moves from Idle to Step1Measure and subscribes to inclinometer messages. Each message
 * enables Next only while its camber lies within ±1. A value is taken when the device OK button is
 * pushed, or on the next in-range message after Next was pressed. That value is stored on the
 * current vehicle and ValueReceived moves to Step2Done, whose exit unsubscribes again. Previous
 * leads to Exit, and the static ConversionValues table feeds the stepper converter.
 */
using Stateless;
using Stateless.Graph;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Data;
using CALVENIA.CamAligner.HtmlContainerUtils.FloorReference;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Utilities;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Controller.Api;
using static System.Enum;

namespace CALVENIA.CamAligner.Pages.FloorReference
{
    public class FloorReferencePage_ViewModel : MeasurementFlowViewModelBase<FloorReferencePage_ViewModel.States, FloorReferencePage_ViewModel.Trigger>
    {
        /// <summary>
        /// Exit is -1, but StateToIndex maps both Idle and Exit to 0.
        /// </summary>
        public enum States
        {
            Idle = 0,
            Step1Measure = 1,
            Step2Done = 2, 
            Exit = -1
        }

        public enum Trigger
        {
            Idle = 0,
            Init,
            ValueReceived,
            Previous,
            Next
        }

        /// <summary>
        /// Static, so it is shared by all instances and rebuilt by every constructor call. The
        /// converter at the end of the file reads it.
        /// </summary>
        internal static Dictionary<string, int> ConversionValues;

        #region private variables

        private readonly ITCDeviceService _tcDeviceService;
        private VehicleSessionData _sessionData;

        /// <summary>
        /// Set by NextStepAsync and consumed by the next inclinometer message whose camber is in
        /// range. An out-of-range message clears it.
        /// </summary>
        private bool _takeValue;

        // Standing Camber zero position must be towards the camber of the floor in next step measurement. A magic corner case...
        private readonly Limit _inclinometerStandingCamberCheckLimit = new Limit(-1, 1);
        #endregion

        #region helper variables

        private FloorReferenceHtmlActions _htmlSequence;
        private bool _isNextButtonVisible;
        private bool _isNextButtonEnabled;

        private double _angleAxes;
        private double _angleVehicle;
        #endregion

        /// <summary>
        /// The state machine must be configured before ConversionValues is built and before the
        /// state-change handler is attached.
        /// </summary>
        public FloorReferencePage_ViewModel() : base(States.Idle, Trigger.Idle, "main")
        {
            _tcDeviceService = Global.TCDeviceService;
            SetupStateMachine();

            // Gives "Step1Measure" → 1, "Step2Done" → 2, and "Idle" and "Exit" → 0.
            ConversionValues = GetValues(typeof(States)).Cast<States>().ToDictionary(state => state.ToString(), StateToIndex);

            ViewStateChanged += (sender, state) => UpdateStateDependentProperties(null);

            //init measurement conditions
            AngleAxes = double.NaN;
            // Both angles are NaN until the first measurement, while entering step 1 resets them
            // to 0.
            AngleVehicle = double.NaN;
            _takeValue = false;
        }

        #region public properties

        public FloorReferenceHtmlActions HtmlSequence
        {
            get => _htmlSequence;
            set
            {
                // Assigning the same value raises no notification.
                if (HtmlSequence == value) return;
                _htmlSequence = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsNextButtonVisible
        {
            get => _isNextButtonVisible;
            private set
            {
                _isNextButtonVisible = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsNextButtonEnabled
        {
            get => _isNextButtonEnabled;
            set
            {
                _isNextButtonEnabled = value;
                NotifyPropertyChanged();
            }
        }

        public double AngleAxes
        {
            get => _angleAxes;
            set
            {
                _angleAxes = value;
                NotifyPropertyChanged();
            }
        }

        public double AngleVehicle
        {
            get => _angleVehicle;
            set
            {
                _angleVehicle = value;
                NotifyPropertyChanged();
            }
        }

        public IMeasureVehicle Vehicle => Global.DbHandler.CurrentOrder?.Vehicle;

        #endregion

        /// <summary>
        /// Step1Measure keeps the inclinometer subscribed when leaving for Step2Done and
        /// unsubscribes on any other exit. Step2Done always unsubscribes on exit, so the handler is
        /// attached only during the two step states.
        /// </summary>
        private void SetupStateMachine()
        {
            // idle //
            StateMachine.Configure(States.Idle)
                        .PermitReentry(Trigger.Idle)
                        .Permit(Trigger.Init, States.Step1Measure)
                        // ignore RCU message from reference unit while waiting for settup under sessionstate idle
                        .Ignore(Trigger.ValueReceived)
                ;

            // step 1 //
            StateMachine.Configure(States.Step1Measure)
                        .Permit(Trigger.Idle, States.Idle)
                        .Permit(Trigger.ValueReceived, States.Step2Done)
                        .Permit(Trigger.Previous, States.Exit)
                        .Ignore(Trigger.Next)
                        .OnEntry(EnterStep1AimCameras)
                        .OnExit(t => { if (t.Destination != States.Step2Done) StopInclinometer(); })
                ;

            // step 2 //
            StateMachine.Configure(States.Step2Done)
                        .Permit(Trigger.Idle, States.Idle)
                        .Permit(Trigger.Previous, States.Exit)
                        .Ignore(Trigger.ValueReceived)
                        .OnEntry(EnterStep2AdjustAndSave)
                        .OnExit(StopInclinometer)
                ;

            // exit //
            StateMachine.Configure(States.Exit)
                        .Permit(Trigger.Idle, States.Idle)
                        .OnEntry(Exit)
                ;

            // Runs after every transition, whichever trigger caused it.
            StateMachine.OnTransitioned(UpdateStateDependentProperties);

            // in development create/save .txt UMLGraph
            if (Global.CurrentRunMode == Global.RunMode.Release) { return; }
            // Outside Release mode only, the graph is written to a relative StateMachineUMLs
            // folder. The file is overwritten each time a view model is constructed.
            var info = StateMachine.GetInfo();
            var umlGraph = UmlDotGraph.Format(info);

            Directory.CreateDirectory("StateMachineUMLs");
            File.WriteAllText($"StateMachineUMLs/TotalToe_UMLGraph.txt", umlGraph);
        }

        private void UpdateStateDependentProperties(StateMachine<States, Trigger>.Transition obj)
        {
        }

        //################ Steps 

        private void EnterStep1AimCameras()
        {
            // Values are reset before subscribing, so a message cannot be overwritten by the
            // reset.
            ResetValues();
            IsNextButtonVisible = true;
            SetHtmlAction(StateMachine.State);
            StartInclinometer();
        }

        private void EnterStep2AdjustAndSave()
        {
            IsNextButtonVisible = false;
            SetHtmlAction(StateMachine.State);
        }

        private void StartInclinometer()
        {
            // Subscription is balanced by the exit actions of both step states calling
            // StopInclinometer.
            _tcDeviceService.InclinometerMessage += OnInclinometerMessage;
        }

        private void StopInclinometer()
        {
            _tcDeviceService.InclinometerMessage -= OnInclinometerMessage;
        }

        private void OnInclinometerMessage(object sender, InclinometerMessage e)
        {
            bool NotWithin(Limit limit, double value) => !limit.IsWithin(value);

            // Standing Camber zero position must be towards the camber of the floor in next step measurement. A magic corner case...
            if (NotWithin(_inclinometerStandingCamberCheckLimit, e.ParsedData.Incl.Camber))
            {
                // While camber is out of range Next is disabled, and a pending Next request is
                // dropped rather than kept.
                IsNextButtonEnabled = false;

                _takeValue = false;
            }

            else
            {
                IsNextButtonEnabled = true;
                // && binds tighter than ||, so this reads (button changed and pushed) or
                // _takeValue.
                if (e.ParsedData.Misc.ButtonStateChanged &&
                    e.ParsedData.Misc.ButtonState == InclinometerOKButtonState.Pushed || _takeValue)
                {
                    // The flag is cleared first so that one request takes exactly one reading.
                    _takeValue = false;
                    _sessionData = new VehicleSessionData(e);
                    AngleAxes = e.ParsedData.Incl.Camber;
                    AngleVehicle = e.ParsedData.Incl.Beta;
                    // The session data is stored on the current order's vehicle before the
                    // transition fires.
                    Vehicle.TempSessionData = _sessionData;
                    // Fired synchronously from the message handler. Because Step1Measure keeps the
                    // subscription towards Step2Done, later messages fire ValueReceived again, and
                    // Step2Done ignores it.
                    StateMachine.Fire(Trigger.ValueReceived);
                }
            }
        }


        #region control logic

        private void ResetValues()
        { 
            // Step 1 starts from 0, unlike the NaN set in the constructor.
            AngleVehicle = 0;
            AngleAxes = 0;
            _takeValue = false;
        }

        #endregion

        #region methods

        public override async Task ActivateAsync()
        {
            await base.ActivateAsync();
            // Init is permitted only from Idle, where it leads to Step1Measure.
            await StateMachine.FireAsync(Trigger.Init);
            Global.HelpSystemService.SetBookmark(CamAlignerBookMark.FloorReference);
        }

        /// <summary>
        /// Previous leads to Exit from either step state.
        /// </summary>
        protected override async Task PreviousStepAsync(object obj) => await StateMachine.FireAsync(Trigger.Previous);

        /// <summary>
        /// Next is ignored in Step1Measure. The reading is taken by the next in-range inclinometer
        /// message, which sees _takeValue set.
        /// </summary>
        protected override async Task NextStepAsync(object obj)
        {
            if (_takeValue == false)
            {
                _takeValue = true;
            }

            await StateMachine.FireAsync(Trigger.Next);
        }

        /// <summary>
        /// Only the two measuring states count as steps. Idle and Exit do not.
        /// </summary>
        protected override bool StateIsStep(States state)
        {
            switch (state)
            {
                case States.Step1Measure:
                case States.Step2Done:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Each step has its own help text, and any other state yields an empty string.
        /// </summary>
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

        protected override void SetHtmlPreview(States state) => SetHtmlAction(state);

        #endregion

        #region HTML
        /// <summary>
        /// The HTML container stays active only for states that have an animation, and is switched
        /// off for any other state.
        /// </summary>
        protected void SetHtmlAction(States state)
        {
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
        #endregion

        #region conversion

        /// <summary>
        /// Reverses StateToIndex. Any index other than 1 or 2, such as 3 or -1, gives Idle.
        /// </summary>
        protected override States IndexToStates(int index) => index switch
        {
            1 => States.Step1Measure,
            2 => States.Step2Done,
            _ => States.Idle
        };

        protected override int StateToIndex(States state) => state switch
        {
            States.Step1Measure => 1,
            States.Step2Done => 2,
            _ => 0
        };

        #endregion
    }

    /// <summary>
    /// Works like the twin steer converter but reads this view model's table. The separate
    /// namespace keeps the two same-named classes apart.
    /// </summary>
    class StepNameToStepIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is string stateString)
            {
                if (FloorReferencePage_ViewModel.ConversionValues != null
                    && FloorReferencePage_ViewModel.ConversionValues.ContainsKey(stateString))
                {
                    return FloorReferencePage_ViewModel.ConversionValues[stateString];
                }
            }

            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
