/*
 * Walks an operator through a fixed sequence of measuring steps for setting up a stand in front of
 * a vehicle, using a Stateless state machine whose states are configured in SetupStateMachine.
 * Activate loads the current order detail, resets all readings, creates the EventControl and fires
 * Init, which moves from Idle to VehicleChoice. From then on, readings arrive through the
 * EventControl's OnRequest event and button presses through its OnButton event; both are forwarded
 * as parameterised triggers to the current state's handler. Each state's entry action sets the
 * Scene and the bound flags, and its handlers compute AreCurrentStepValuesValid, which guards or
 * precedes the move to the next step. UseScalesOnVehicle decides whether the three scale steps
 * (MeasureToe1, MeasureDistance, MeasureToe2) run before ADASSetup. Hiding the control unhooks and
 * disposes the EventControl and fires Idle, so a later Activate can fire Init again.
 */
using HelixToolkit.Wpf;
using CALVENIA.CamAligner.VehicleModelData;
using CALVENIA.HomeBase;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Plugins;
using CALVENIA.Math;
using CALVENIA.itrack2.dialogs;
using CALVENIA.itrack2.Interfaces;
using CALVENIA.itrack2.MeasureControl;
using CALVENIA.itrack2.MeasureControl.RequestModels;
using CALVENIA.itrack2.Persistance;
using CALVENIA.itrack2.ResourcePlayers;
using CALVENIA.WPFUtilities;
using Microsoft.CSharp.RuntimeBinder;
using Stateless;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Serialization;
using static CALVENIA.itrack2.ResourcePlayers.AdasFLSLPOSHtmlContainer;

namespace CALVENIA.itrack2.Menus
{
    /// <summary>
    /// Interaction logic for Adas_FLSLPOS.xaml
    /// </summary>
    public partial class Adas_FLSLPOS : UserControl, Interfaces.IView, INotifyPropertyChanged
    {
        #region " Constructors and Destructors "
        /// <summary>
        /// The state machine is created and fully configured before InitializeComponent, so
        /// bindings raised while the XAML loads already see a valid State. Queued firing mode makes
        /// a Fire call made inside an entry action or an internal transition (such as
        /// Fire(Trigger.NextStep) inside MeasureToe1OnRequest) wait until the current transition
        /// has finished, instead of re-entering the machine.
        /// </summary>
        public Adas_FLSLPOS()
        {
            _stateMachine = new StateMachine<States, Trigger>(States.Idle, FiringMode.Queued);
            // Stateless throws on a trigger that the current state does not accept, including a
            // PermitIf whose guard is false; routing these to PrintUnhandledTrigger turns, for
            // example, a Next press before AreCurrentStepValuesValid is true into a debug log
            // line.
            _stateMachine.OnUnhandledTrigger((state, trigger) => PrintUnhandledTrigger(state, trigger));
            SetupStateMachine();
            InitializeComponent();
        }

        /// <summary>
        /// Formats the rejected state and trigger into one debug message for Global.Logger; it has
        /// no other effect, so the machine simply stays in its state.
        /// </summary>
        private void PrintUnhandledTrigger(States state, Trigger trigger)
        {
            var message = String.Format("Unhandled trigger in {0}, state = {1}, trigger = {2}", nameof(PlaceLposUnitMenu), state, trigger);
            Global.Logger.Debug(message);
        }
        #endregion

        #region " Delegate creation region "

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters can call
        /// OnPropertyChanged() with no argument; blank names are skipped rather than raised.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// The declaration order is not the order of the procedure; SetupStateMachine alone defines
        /// which state follows which.
        /// </summary>
        internal enum States
        {
            Idle,
            VehicleChoice,
            MeasureToe1,
            MeasureDistance,
            MeasureToe2,
            ADASSetup,
            ADASMeasureDistance,
            ADASMeasureRotation,
            ADASMeasurementCompleted,
            ADASControlLevel,
            SelectSensor
        }

        /// <summary>
        /// Message and ButtonMessage carry a payload (RequestModelBase and ButtonMessageModel) set
        /// up in SetupStateMachine; NextStep is fired only from inside this control's handlers;
        /// Init is accepted only in Idle; Idle is accepted in every state.
        /// </summary>
        public enum Trigger
        {
            Idle, Init, Message, ButtonMessage, NextStep
        }

        /// <summary>
        /// Filled in by InitValues from the lowest-numbered driven axle of the first criteria frame
        /// (0.0 if none is found), and subtracted in the rotation step.
        /// </summary>
        private double _thrustLine;
        /// <summary>
        /// Read from DbHandler in Activate; UseScalesOnVehicle picks the branch after SelectSensor
        /// and the offset formula in the ADAS distance step.
        /// </summary>
        private OrderDetail _orderDetail;

        /// <summary>
        /// Toe readings of the first scale step; InitValues resets them to 0.0 rather than NaN, so
        /// completion of that step is really gated by the two front distances.
        /// </summary>
        private double _leftToe1;
        private double _rightToe1;

        /// <summary>
        /// Minimum distance each front reading must grow by between step 1 and step 2, in the units
        /// that Lenght.Format receives.
        /// </summary>
        private const double _minLengthBetweenTruckAndScales = 4.0;
        /// <summary>
        /// Largest allowed difference between the right and left moved distances in the distance
        /// step before one side is flagged.
        /// </summary>
        private const double _maxOffsetBetweenRightAndLeft = 0.1;
        /// <summary>
        /// Out-of-square tolerance: a quarter of it sets the arrow and green band, half of it is
        /// the limit for accepting the button in MeasureToe2, and the full value splits orange from
        /// red.
        /// </summary>
        private const double _distanceTolerance = 1.0;

        private EventControl _ec;
        private StateMachine<States, Trigger> _stateMachine;
        /// <summary>
        /// Typed handles returned by SetTriggerParameters; they must be used with Fire so that the
        /// payload reaches the InternalTransition lambdas.
        /// </summary>
        private StateMachine<States, Trigger>.TriggerWithParameters<RequestModelBase> _requestTrigger;
        private StateMachine<States, Trigger>.TriggerWithParameters<ButtonMessageModel> _buttonTrigger;

        private bool _oosLabelVisible;

        /// <summary>
        /// Dynamic, so members such as DialogFormDBConnectButtonOK are resolved at run time; a
        /// missing key fails only when that line runs.
        /// </summary>
        public dynamic Translate => Global.LanguageService.Translate;
        /// <summary>
        /// False when the first communication head entry is null; when true, several steps
        /// substitute fixed or timer-driven values for live readings.
        /// </summary>
        public bool Simulator => Global.CommunicationHead[0]?.Simulator ?? false;

        private string _oosLabelContent;

        /// <summary>
        /// Setter raises PropertyChanged so that the XAML hint for pressing the left button shows
        /// or hides.
        /// </summary>
        public bool PressButtonLeftVisible { get { return _PressButtonLeftVisible; } set { _PressButtonLeftVisible = value; OnPropertyChanged(); } }

        public bool PressButtonRightVisible { get { return _PressButtonRightVisible; } set { _PressButtonRightVisible = value; OnPropertyChanged(); } }

        public bool OosLabelVisible { get { return _oosLabelVisible; } set { _oosLabelVisible = value; OnPropertyChanged(); } }

        public string OosLabelContent { get { return _oosLabelContent; } set { _oosLabelContent = value; OnPropertyChanged(); } }

        private SolidColorBrush _oosLabelForeground;

        public SolidColorBrush OosLabelForeground { get { return _oosLabelForeground; } set { _oosLabelForeground = value; OnPropertyChanged(); } }

        /// <summary>
        /// NaN marks "no reading yet"; any arithmetic with NaN stays NaN and every comparison with
        /// it is false, which the step handlers rely on to show "---" or to withhold approval.
        /// </summary>
        private double _leftToe = Double.NaN;
        private double _rightToe = Double.NaN;
        private double _leftFrontDistance = Double.NaN;
        private double _rightFrontDistance = Double.NaN;
        private double _measuredLeftFrontDistance = Double.NaN;
        private double _measuredRightFrontDistance = Double.NaN;
        private double _rearAxleScalesOnTruckOOS = Double.NaN;
        private double _rearAxleScalesInFrontOfTruckOOS = Double.NaN;
        private double _oosDiff = Double.NaN;
        private double _offsetLeft = Double.NaN;
        private double _offsetRight = Double.NaN;
        /// <summary>
        /// System.Threading.Timer used only in simulator mode; its callbacks run on thread-pool
        /// threads and change the same fields the step handlers read.
        /// </summary>
        private Timer _timer = null;

        /// <summary>
        /// Front and rear distances from the first scale step, used as the baseline that later
        /// readings are subtracted from.
        /// </summary>
        private double _leftDistanceRear1 = Double.NaN;
        private double _leftDistanceFront1 = Double.NaN;
        private double _rightDistanceRear1 = Double.NaN;
        private double _rightDistanceFront1 = Double.NaN;

        /// <summary>
        /// Second set of readings, taken after the vehicle or scales have been moved; shared by
        /// MeasureDistance and MeasureToe2.
        /// </summary>
        private double _leftToe2 = Double.NaN;
        private double _leftDistanceRear2 = Double.NaN;
        private double _leftDistanceFront2 = Double.NaN;

        private double _rightToe2 = Double.NaN;
        private double _rightDistanceRear2 = Double.NaN;
        private double _rightDistanceFront2 = Double.NaN;

        /// <summary>
        /// Moved distance per side (front2 minus front1), computed when MeasureToe2 is accepted and
        /// added onto the wheel front distances.
        /// </summary>
        private double _leftFrontscaleDistanceDeltaMoved = Double.NaN;
        private double _rightFrontscaleDistanceDeltaMoved = Double.NaN;

        bool _PressButtonLeftVisible = false;
        bool _PressButtonRightVisible = false;

        /// <summary>
        /// Set by each step's handlers; the VehicleChoice and MeasureDistance transitions use it as
        /// a guard, and the ADAS distance and rotation button handlers check it before firing
        /// NextStep.
        /// </summary>
        bool _areCurrentStepValuesValid = false;
        public bool AreCurrentStepValuesValid { get { return _areCurrentStepValuesValid; } set { _areCurrentStepValuesValid = value; OnPropertyChanged(); } }

        /// <summary>
        /// Cleared only when the completed step is reached, hiding the Next tile; InitValues sets
        /// it back to true.
        /// </summary>
        bool _showNextTile = true;
        public bool ShowNextTile { get { return _showNextTile; } set { _showNextTile = value; OnPropertyChanged(); } }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region "Variables for html-container"

        /// <summary>
        /// These properties feed the AdasFLSLPOSHtmlContainer view; every setter raises
        /// PropertyChanged so the container redraws when a step replaces a value object.
        /// </summary>
        SceneType _scene;
        public SceneType Scene
        {
            get
            {
                return _scene;
            }
            set
            {
                _scene = value;
                OnPropertyChanged();
            }
        }

        DistanceValue _DistanceLeft;
        public DistanceValue DistanceLeft
        {
            get
            {
                return _DistanceLeft;
            }
            set
            {
                _DistanceLeft = value;
                OnPropertyChanged();
            }
        }

        DistanceValue _DistanceRight;
        public DistanceValue DistanceRight
        {
            get
            {
                return _DistanceRight;
            }
            set
            {
                _DistanceRight = value;
                OnPropertyChanged();
            }
        }

        DistanceValue _DistanceCenter;
        public DistanceValue DistanceCenter
        {
            get
            {
                return _DistanceCenter;
            }
            set
            {
                _DistanceCenter = value;
                OnPropertyChanged();
            }
        }

        ArrowType _ArrowLeft;
        public ArrowType ArrowLeft
        {
            get
            {
                return _ArrowLeft;
            }
            set
            {
                _ArrowLeft = value;
                OnPropertyChanged();
            }
        }

        ArrowType _ArrowRight;
        public ArrowType ArrowRight
        {
            get
            {
                return _ArrowRight;
            }
            set
            {
                _ArrowRight = value;
                OnPropertyChanged();
            }
        }

        CenterArrowType _ArrowCenter;
        public CenterArrowType ArrowCenter
        {
            get
            {
                return _ArrowCenter;
            }
            set
            {
                _ArrowCenter = value;
                OnPropertyChanged();
            }
        }

        RotationValue _Rotation;
        public RotationValue Rotation
        {
            get
            {
                return _Rotation;
            }
            set
            {
                _Rotation = value;
                OnPropertyChanged();
            }
        }

        AdasFLSLPOSHtmlContainer.VehicleType _Vehicle;
        public AdasFLSLPOSHtmlContainer.VehicleType Vehicle
        {
            get
            {
                return _Vehicle;
            }
            set
            {
                _Vehicle = value;
                OnPropertyChanged();
            }
        }

        HeightValueType _HeightValue;
        public HeightValueType HeightValue
        {
            get
            {
                return _HeightValue;
            }
            set
            {
                _HeightValue = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Also raises the change for IsHtmlContainerInActive, because that property is derived
        /// from the same field and would otherwise show a stale value.
        /// </summary>
        bool _isHtmlContainerActive;
        public bool IsHtmlContainerActive
        {
            get
            {
                return _isHtmlContainerActive;
            }
            set
            {
                _isHtmlContainerActive = value;
                OnPropertyChanged();
                OnPropertyChanged("IsHtmlContainerInActive");
            }
        }

        bool _isTruck;
        public bool IsTruck
        {
            get
            {
                return _isTruck;
            }
            set
            {
                _isTruck = value;
                OnPropertyChanged();
            }
        }

        bool _isBus;
        public bool IsBus
        {
            get
            {
                return _isBus;
            }
            set
            {
                _isBus = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// While the machine is in SelectSensor, any assignment (true or false) marks the step as
        /// valid, since making either choice completes it; in other states only the value is
        /// stored. The completed step reads it to pick which height description to show.
        /// </summary>
        bool _isLPOS;
        public bool IsLPOS
        {
            get
            {
                return _isLPOS;
            }
            set
            {
                if(_stateMachine.State == States.SelectSensor)
                {
                    AreCurrentStepValuesValid = true;
                }
                _isLPOS = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Inverse of IsHtmlContainerActive with no field of its own, for bindings that need the
        /// opposite visibility.
        /// </summary>
        public bool IsHtmlContainerInActive
        {
            get
            {
                return !_isHtmlContainerActive;
            }
        }
        #endregion

        #region "Variables for Selecting Vehicle Model Data"

        /// <summary>
        /// Refilled in InitValues on each Activate from
        /// VehicleModelDataHandler.GetVehicleModelDataList.
        /// </summary>
        public ObservableCollection<VehicleModelDataEntry> ObservableVehicleModelData { get; private set; }

        VehicleModelDataEntry _selectedVehicleModelData = null;
        /// <summary>
        /// Selecting a non-null entry makes the VehicleChoice step valid and fills DistanceText
        /// from its distance and tolerance; setting null leaves both unchanged, and
        /// InitVehicleChoice clears the valid flag instead.
        /// </summary>
        public VehicleModelDataEntry SelectedVehicleModelData 
        {
            get
            {
                return _selectedVehicleModelData;
            }
            set
            {
                _selectedVehicleModelData = value;
                if (_selectedVehicleModelData != null)
                {
                    AreCurrentStepValuesValid = true;
                    DistanceText = ToDistanceText(_selectedVehicleModelData.DistanceMm, _selectedVehicleModelData.DistanceToleranceMm);
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Builds a display string; a zero tolerance omits the "±" part. Example: (3000, 50) gives
        /// "3000 ± 50 mm", and (1200, 0) gives "1200 mm".
        /// </summary>
        static string ToDistanceText(int distance, int tolerance, string unit = "mm")
        {
            string toleranceText = tolerance == 0 ? string.Empty : string.Format(" ± {0}", tolerance);

            return String.Format("{0}{1} {2}", distance, toleranceText, unit);
        }

        string _distanceText;
        public string DistanceText 
        {
            get
            {
                return _distanceText;
            }
            set
            {
                _distanceText = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region " Methods "
        /// <summary>
        /// Unit passed to every Lenght.Format call, so distance labels follow the configured length
        /// unit.
        /// </summary>
        private LenghtUnit LengthUnit => Global.HomeBaseConfiguration.UnitLenght;
        /// <summary>
        /// Declares the whole step flow. Each measuring state reacts to readings and button presses
        /// through internal transitions, which run the handler without leaving the state or
        /// rerunning OnEntry; the handler itself fires NextStep once its checks pass.
        /// VehicleChoice, SelectSensor and MeasureDistance instead advance directly on the button
        /// trigger, with a guard.
        /// </summary>
        private void SetupStateMachine()
        {

            // Registers the parameter types so that Fire(_requestTrigger, e) and
            // Fire(_buttonTrigger, e) can pass the EventControl payload into the handlers.
            _requestTrigger = _stateMachine.SetTriggerParameters<RequestModelBase>(Trigger.Message);
            _buttonTrigger = _stateMachine.SetTriggerParameters<ButtonMessageModel>(Trigger.ButtonMessage);

            // Reentry on Idle reruns InitIdle, so hiding the control while already Idle still
            // clears the arrows and distances.
            _stateMachine.Configure(States.Idle)
                .PermitReentry(Trigger.Idle)
                .Permit(Trigger.Init, States.VehicleChoice)
                .OnEntry(() => InitIdle());

            // A button press moves on only after a vehicle model is selected, because that is what
            // sets AreCurrentStepValuesValid.
            _stateMachine.Configure(States.VehicleChoice)
               .Permit(Trigger.Idle, States.Idle)
               .PermitIf(_buttonTrigger, States.SelectSensor, _ => AreCurrentStepValuesValid)
               .OnEntry(() => InitVehicleChoice());

            // The two guards are exact opposites on UseScalesOnVehicle, so a button press always
            // matches exactly one of them: the scale steps start at MeasureToe1, otherwise the
            // flow jumps straight to ADASSetup.
            _stateMachine.Configure(States.SelectSensor)
                .Permit(Trigger.Idle, States.Idle)
                .PermitIf(_buttonTrigger, States.MeasureToe1, _ => _orderDetail.UseScalesOnVehicle)
                .PermitIf(_buttonTrigger, States.ADASSetup, _ => !_orderDetail.UseScalesOnVehicle)
                .OnEntry(() => InitSelectSensor());

            // Here the button starts the readings and the request handler fires NextStep itself
            // once both front distances agree.
            _stateMachine.Configure(States.MeasureToe1)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextStep, States.MeasureDistance)
                .OnEntry(() => InitMeasureToe1())
                .InternalTransition(_buttonTrigger, (message, t) => MeasureToe1OnButton(message))
                .InternalTransition(_requestTrigger, (message, t) => MeasureToe1OnRequest(message));

            // The button is a guarded transition rather than an internal one: it leaves for
            // MeasureToe2 only when EnterMeasureDistance has marked the distances as valid.
            _stateMachine.Configure(States.MeasureDistance)
                .Permit(Trigger.Idle, States.Idle)
                .PermitIf(_buttonTrigger, States.MeasureToe2, _ => AreCurrentStepValuesValid)
                .OnEntry(() => InitMeasureDistance())
                .InternalTransition(_requestTrigger, (message, t) => EnterMeasureDistance(message));

            // Both readings and the button are handled inside the state; MeasureToe2OnButton fires
            // NextStep when the out-of-square difference is small enough.
            _stateMachine.Configure(States.MeasureToe2)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextStep, States.ADASSetup)
                .OnEntry(() => InitMeasureToe2())
                .InternalTransition(_requestTrigger, (message, t) => EnterMeasureToe2(message))
                .InternalTransition(_buttonTrigger, (message, t) => MeasureToe2OnButton(message));

            // ADASSetup has no request handler; its button handler sets up the simulator and fires
            // NextStep.
            _stateMachine.Configure(States.ADASSetup)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextStep, States.ADASMeasureDistance)
                .OnEntry(() => InitADASSetup())
                .InternalTransition(_buttonTrigger, (message, t) => ADASSetupOnButton(message));

            // Distance and offset readings are handled internally; the button either advances or
            // requests new readings.
            _stateMachine.Configure(States.ADASMeasureDistance)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextStep, States.ADASControlLevel)
                .OnEntry(() => InitADASMeasureDistance())
                .InternalTransition(_requestTrigger, (message, t) => EnterADASMeasureDistance(message))
                .InternalTransition(_buttonTrigger, (message, t) => ADASMeasureDistanceOnButton(message));

            // Only a button press leaves this step; ADASControlLevelOnButton switches the scene
            // and fires NextStep.
            _stateMachine.Configure(States.ADASControlLevel)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextStep, States.ADASMeasureRotation)
                .OnEntry(() => InitADASControlLevel())
                .InternalTransition(_buttonTrigger, (message, t) => ADASControlLevelOnButton(message));

            // Toe readings compute the rotation; the button advances only while the rotation is
            // approved.
            _stateMachine.Configure(States.ADASMeasureRotation)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextStep, States.ADASMeasurementCompleted)
                .OnEntry(() => InitADASMeasureRotation())
                .InternalTransition(_requestTrigger, (message, t) => EnterADASMeasureRotation(message))
                .InternalTransition(_buttonTrigger, (message, t) => ADASMeasureRotationOnButton(message));

            // Final state: only Idle leaves it, so button presses here go to the unhandled-trigger
            // log.
            _stateMachine.Configure(States.ADASMeasurementCompleted)
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(() => InitADASMeasurementCompleted());
        }

        /// <summary>
        /// Writes source, destination, current state, reentry flag and trigger of a Stateless
        /// transition to the console; when the current state already equals the destination, it
        /// prints it once.
        /// </summary>
        private void OnEachStateTransition(StateMachine<States, Trigger>.Transition transition)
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
        #region Common methods
        /// <summary>
        /// Runs only when the control becomes hidden: it detaches this control's handlers before
        /// disposing the EventControl, then fires Idle so that the next Activate finds the machine
        /// in Idle, where Init is accepted. InitValues creates a new EventControl on each Activate.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(bool)e.NewValue)
            {
                _ec.OnRequest -= Ec_OnRequest;
                _ec.OnButton -= Ec_OnButton;
                _ec.Dispose();
                _stateMachine.Fire(Trigger.Idle);
            }
        }

        /// <summary>
        /// Resets every distance label and arrow in the HTML container, so a later run starts with
        /// an empty display.
        /// </summary>
        private void InitIdle()
        {
            ClearAllFlashDistanceInfo();
            ClearAllFlashArrowInfo();
        }

        /// <summary>
        /// Clears the valid flag so that IsLPOS must be set before the step counts as done, and
        /// shows the sensor-selection scene.
        /// </summary>
        private void InitSelectSensor()
        {
            AreCurrentStepValuesValid = false;
            Scene = SceneType.SelectSesnor;
            IsHtmlContainerActive = true;
        }
        #endregion


        #region vehicle choice steps
        /// <summary>
        /// Hides the HTML container while the vehicle model list is shown; selecting a model sets
        /// the valid flag again.
        /// </summary>
        private void InitVehicleChoice()
        {
            AreCurrentStepValuesValid = false;
            IsHtmlContainerActive = false;
        }
        #endregion

        #region Measure toe/left step 1
        /// <summary>
        /// Only switches the scene; no readings are requested until the button is pressed in this
        /// state.
        /// </summary>
        private void InitMeasureToe1()
        {
            Scene = SceneType.SetupVehicle;
            IsHtmlContainerActive = true;
        }

        /// <summary>
        /// Issues RepeatRequest distance requests to Unit0 and Unit1 with TargetValidation off; the
        /// replies come back through Ec_OnRequest and are handled by MeasureToe1OnRequest.
        /// </summary>
        private void MeasureToe1OnButton(ButtonMessageModel message)
        {
            _ec.RepeatRequest(new RequestModelDistance(EcSide.Unit0)
            {
                TargetValidation = false
            });

            _ec.RepeatRequest(new RequestModelDistance(EcSide.Unit1)
            {
                TargetValidation = false
            });
        }

        /// <summary>
        /// Stores each side's toe and distances as replies arrive; once both front distances (and
        /// toes) are present, it either rejects a misalignment with a dialog or records the
        /// baseline and advances.
        /// </summary>
        private void MeasureToe1OnRequest(RequestModelBase message)
        {
            // Non-distance payloads are ignored, and a ReceivedSide other than Left or Right
            // stores nothing but still reaches the completeness check.
            if (message is RequestModelDistance data)
            {
                if (data.ReceivedSide == EcSide.Left)
                {
                    _leftToe1 = data.Toe;
                    _leftDistanceFront1 = data.FrontDistance;
                    _leftDistanceRear1 = data.RearDistance;
                }
                else if (data.ReceivedSide == EcSide.Right)
                {
                    _rightToe1 = data.Toe;
                    _rightDistanceFront1 = data.FrontDistance;
                    _rightDistanceRear1 = data.RearDistance;
                }

                // The two front distances must differ by no more than 1. Example: 5.2 and 6.5
                // differ by 1.3, so the dialog is shown; 5.2 and 5.9 pass.
                if (!double.IsNaN(_leftToe1) && !double.IsNaN(_rightToe1) && !double.IsNaN(_leftDistanceFront1) && !double.IsNaN(_rightDistanceFront1))
                {
                    //Verify that the front heads have equal distance.
                    if (System.Math.Abs(_rightDistanceFront1 - _leftDistanceFront1) > 1)
                    {
                        // Dispatcher.Invoke runs the modal dialog on the control's UI thread and
                        // blocks the calling thread until it closes.
                        Dispatcher.Invoke(new Action(() =>
                        {
                            using (HeadsNotAligned d = new HeadsNotAligned())
                            {
                                if (!d.IsActive)
                                {
                                    d.LeftHead();

                                    // ShowDialog returns a nullable bool; only an explicit false
                                    // aborts to the main menu, while true or null keeps the step
                                    // running with the next reading.
                                    if (d.ShowDialog() == false)
                                    {
                                        Abort();
                                    }
                                    d.Close();
                                }
                            }
                        }));
                    }
                    else
                    {
                        // Half the toe difference is the baseline out-of-square value. Example:
                        // right 3.0 and left 1.0 give 1.0, which MeasureToe2 later compares with
                        // the value measured in the new position.
                        _rearAxleScalesOnTruckOOS = (_rightToe1 - _leftToe1) / 2;
                        PressButtonRightVisible = false;
                        OosLabelVisible = false;
                        // Repeated requests are stopped and both units are powered off before
                        // NextStep, so no further replies from this step arrive in
                        // MeasureDistance.
                        _ec.AbortRepeat();
                        _ec.Request(new RequestModelPowerOff(EcSide.Both));

                        _stateMachine.Fire(Trigger.NextStep);
                    }
                }
            }
        }
        #endregion

        #region Measure distance step 2
        /// <summary>
        /// Clears buttons, flags and labels, shows the minimum move as a red center hint, starts
        /// the simulator timer if needed, and then requests repeated distance readings from both
        /// units.
        /// </summary>
        private void InitMeasureDistance()
        {
            PressButtonLeftVisible = false;
            PressButtonRightVisible = false;
            AreCurrentStepValuesValid = false;
            Scene = SceneType.PositionVehicleScales;
           
            ClearAllFlashArrowInfo();
            ClearAllFlashDistanceInfo();
            // Center label text is ">" plus the minimum move formatted with zero decimals in the
            // configured unit.
            DistanceCenter = new DistanceValue { Color = "red", Text = "> " + Lenght.Format(_minLengthBetweenTruckAndScales, LengthUnit, 0) };

            // The simulator starts both second front distances at the minimum move and lets
            // SimChangeDistanceMeas raise them, first after 2000 ms and then every 4000 ms.
            if (Simulator)
            {
                _leftDistanceFront2 = _minLengthBetweenTruckAndScales;
                _rightDistanceFront2 = _minLengthBetweenTruckAndScales;

                _timer = new Timer(new TimerCallback(SimChangeDistanceMeas), null, 2000, 4000);
            }

            _ec.RepeatRequest(new RequestModelDistance(EcSide.Unit0) { TargetValidation = false });
            _ec.RepeatRequest(new RequestModelDistance(EcSide.Unit1) { TargetValidation = false });
        }

        /// <summary>
        /// Compares how far each side has moved (front2 minus front1) with the minimum move and
        /// with the other side, sets the labels and arrows, and sets the valid flag that the button
        /// transition in this state checks.
        /// </summary>
        private void EnterMeasureDistance(RequestModelBase message)
        {
            if (message is RequestModelDistance data)
            {
                if (data.ReceivedSide == EcSide.Left)
                {
                    _leftToe2 = data.Toe;
                    _leftDistanceRear2 = data.RearDistance;
                    // In simulator mode, the front distances come only from the timer, while toe
                    // and rear values still come from the reply.
                    if (!Simulator)
                    {
                        _leftDistanceFront2 = data.FrontDistance;
                    }
                }
                else if (data.ReceivedSide == EcSide.Right)
                {
                    _rightToe2 = data.Toe;
                    _rightDistanceRear2 = data.RearDistance;
                    if (!Simulator)
                    {
                        _rightDistanceFront2 = data.FrontDistance;
                    }
                }

                // Arrows are cleared on each reply so that only the branch below decides which
                // arrows are shown.
                ClearAllFlashArrowInfo();

                // Both sides must have a front reading before any comparison; otherwise the
                // missing side shows "---" in red.
                if (!double.IsNaN(_rightDistanceFront2) && !double.IsNaN(_leftDistanceFront2))
                {
                    // Too little movement on either side: both arrows point backward. Example:
                    // left moved 3.6 and right moved 4.2; 3.6 is below 4.0, so the step stays
                    // invalid.
                    if ((_rightDistanceFront2 - _rightDistanceFront1) < _minLengthBetweenTruckAndScales || (_leftDistanceFront2 - _leftDistanceFront1) < _minLengthBetweenTruckAndScales)
                    {
                        AreCurrentStepValuesValid = false;

                        DistanceLeft = new DistanceValue { Color = "red", Text = Lenght.Format(_leftDistanceFront2 - _leftDistanceFront1, LengthUnit, 2) };
                        DistanceCenter = new DistanceValue { Color = "red", Text = Lenght.Format(_minLengthBetweenTruckAndScales, LengthUnit, 0) };
                        DistanceRight = new DistanceValue { Color = "black", Text = Lenght.Format(_rightDistanceFront2 - _rightDistanceFront1, LengthUnit, 2) };
                        ArrowLeft = ArrowType.Backward;
                        ArrowRight = ArrowType.Backward;
                    }
                    else if (_rightDistanceFront2 - _rightDistanceFront1 - (_leftDistanceFront2 - _leftDistanceFront1) > _maxOffsetBetweenRightAndLeft)
                    {
                        // The right side moved more than the left by over 0.1. Example: left 4.3
                        // and right 4.45 differ by 0.15, so the left is flagged red with a
                        // backward arrow and the right shows green.
                        AreCurrentStepValuesValid = false;
                        DistanceLeft = new DistanceValue { Color = "red", Text = Lenght.Format(_leftDistanceFront2 - _leftDistanceFront1, LengthUnit, 2) };
                        ArrowLeft = ArrowType.Backward;
                        ArrowRight = ArrowType.None;
                        DistanceRight = new DistanceValue { Color = "green", Text = Lenght.Format(_rightDistanceFront2 - _rightDistanceFront1, LengthUnit, 1) };
                    }
                    else if (_rightDistanceFront2 - _rightDistanceFront1 - (_leftDistanceFront2 - _leftDistanceFront1) < -_maxOffsetBetweenRightAndLeft)
                    {
                        // Mirror case: the left side moved more than the right by over 0.1, so the
                        // right is flagged.
                        AreCurrentStepValuesValid = false;
                        DistanceLeft = new DistanceValue { Color = "green", Text = Lenght.Format(_leftDistanceFront2 - _leftDistanceFront1, LengthUnit, 2) };
                        ArrowRight = ArrowType.Backward;
                        ArrowLeft = ArrowType.None;

                        DistanceRight = new DistanceValue { Color = "red", Text = Lenght.Format(_rightDistanceFront2 - _rightDistanceFront1, LengthUnit, 1) };
                    }
                    else
                    {
                        // Both sides moved at least the minimum and lie within 0.1 of each other;
                        // the center shows the translated OK text and the button transition is
                        // allowed.
                        AreCurrentStepValuesValid = true;
                        DistanceLeft = new DistanceValue { Color = "green", Text = Lenght.Format(_leftDistanceFront2 - _leftDistanceFront1, LengthUnit, 2) };
                        DistanceCenter = new DistanceValue { Color = "green", Text = Translate.DialogFormDBConnectButtonOK };
                        DistanceRight = new DistanceValue { Color = "green", Text = Lenght.Format(_rightDistanceFront2 - _rightDistanceFront1, LengthUnit, 2) };
                        ArrowRight = ArrowType.None;
                        ArrowLeft = ArrowType.None;
                    }
                }
                else if (Double.IsNaN(_leftDistanceFront2))
                {
                    // Reached only when exactly one side has no front reading yet; that side shows
                    // "---" and the step stays invalid.
                    AreCurrentStepValuesValid = false;
                    DistanceLeft = new DistanceValue { Color = "red", Text = "---" };
                }
                else if (Double.IsNaN(_rightDistanceFront2))
                {
                    AreCurrentStepValuesValid = false;
                    DistanceRight = new DistanceValue { Color = "red", Text = "---" };
                }
            }
        }
        #endregion

        #region Measure toe/left step 3
        /// <summary>
        /// Shows the out-of-square label and restarts repeated distance requests so that new toe
        /// values are measured; earlier repeated requests are stopped first.
        /// </summary>
        private void InitMeasureToe2()
        {
            PressButtonLeftVisible = false;
            PressButtonRightVisible = false;
            AreCurrentStepValuesValid = false;
            OosLabelVisible = true;

            Scene = SceneType.PositionVehicleScales;
            ClearAllFlashDistanceInfo();
            ClearAllFlashArrowInfo();
            // Empty red center label until the first reply decides the color.
            DistanceCenter = new DistanceValue { Color = "red", Text = "" };

            // The simulator replaces any earlier timer and seeds the toes at 2.8 (left) and 1.4
            // (right), which SimChangeToeMeas then moves toward each other.
            if (Simulator)
            {
                if (_timer != null)
                    _timer.Dispose();

                _leftToe2 = 2.8;
                _rightToe2 = 1.4;

                _timer = new Timer(new TimerCallback(SimChangeToeMeas), null, 2000, 4000);
            }

            // Stops the repeated requests started in MeasureDistance before issuing new ones for
            // both units.
            _ec.AbortRepeat();
            _ec.RepeatRequest(new RequestModelDistance(EcSide.Unit0) { TargetValidation = false });
            _ec.RepeatRequest(new RequestModelDistance(EcSide.Unit1) { TargetValidation = false });
        }

        /// <summary>
        /// Works out the current out-of-square value from the toes, compares it with the baseline
        /// from step 1, and sets the center arrow, label color, label text and valid flag.
        /// </summary>
        private void EnterMeasureToe2(RequestModelBase message)
        {
            if (message is RequestModelDistance data)
            {
                if (data.ReceivedSide == EcSide.Left)
                {
                    // The simulator keeps its timer-driven toes and pins the front distance at the
                    // minimum move.
                    if (!Simulator)
                    {
                        _leftToe2 = data.Toe;
                        _leftDistanceFront2 = data.FrontDistance;
                    }
                    else
                    {
                        _leftDistanceFront2 = _minLengthBetweenTruckAndScales;
                    }
                }

                if (data.ReceivedSide == EcSide.Right)
                {
                    if (!Simulator)
                    {
                        _rightToe2 = data.Toe;
                        _rightDistanceFront2 = data.FrontDistance;
                    }
                    else
                    {
                        _rightDistanceFront2 = _minLengthBetweenTruckAndScales;
                    }
                }

                // Recomputed on every reply from whatever toes are stored, so a reply from one
                // side uses the other side's last value.
                _rearAxleScalesInFrontOfTruckOOS = (_rightToe2 - _leftToe2) / 2;

                // The UI updates run on the label's dispatcher thread, and the caller waits until
                // they finish.
                OutOfSquareLabel.Dispatcher.Invoke(new Action(() =>
                {
                    // Baseline minus current. Example: baseline 1.0 with right 1.4 and left 2.8
                    // gives current -0.7 and a difference of 1.7, which points the center arrow
                    // Left and turns the label red.
                    _oosDiff = (_rearAxleScalesOnTruckOOS - _rearAxleScalesInFrontOfTruckOOS);

                    // Arrow dead band is ±0.25 (a quarter of the tolerance); inside it no arrow is
                    // shown.
                    if (_oosDiff > _distanceTolerance / 4)
                    {
                        ArrowCenter = CenterArrowType.Left;
                      
                    }
                    else if (_oosDiff < -_distanceTolerance / 4)
                    {
                        ArrowCenter = CenterArrowType.Right;
                    }
                    else
                    {
                        ArrowCenter = CenterArrowType.None;
                    }


                    // From here on the magnitude is used, so the color bands are symmetric.
                    _oosDiff = System.Math.Abs(_oosDiff);

                    // 0.25 up to but not including 1.0 gives orange, below 0.25 gives green and
                    // valid, and 1.0 or more gives red.
                    if (_oosDiff < _distanceTolerance && _oosDiff >= _distanceTolerance / 4)
                    {
                        AreCurrentStepValuesValid = false;
                        OosLabelForeground = new SolidColorBrush(Colors.DarkOrange);

                        DistanceCenter = new DistanceValue { Color = "red", Text = "" };
                    }
                    else if (_oosDiff < _distanceTolerance / 4)
                    {
                        AreCurrentStepValuesValid = true;
                        OosLabelForeground = new SolidColorBrush(Colors.LightGreen);

                        DistanceCenter = new DistanceValue { Color = "green", Text = Translate.DialogFormDBConnectButtonOK };
                    }
                    else
                    {
                        AreCurrentStepValuesValid = false;
                        OosLabelForeground = new SolidColorBrush(Colors.Red);

                        DistanceCenter = new DistanceValue { Color = "red", Text = "" };
                    }

                    // Missing toes override the color bands: the label shows "---" in red and the
                    // step is invalid.
                    if (Double.IsNaN(_leftToe2) || Double.IsNaN(_rightToe2))
                    {
                        AreCurrentStepValuesValid = false;
                        OosLabelForeground = new SolidColorBrush(Colors.Red);
                        OosLabelContent = "---";
                    }
                    else
                    {
                        OosLabelContent = _oosDiff.ToString("f1");
                    }
                }));
            }
        }

        /// <summary>
        /// Accepts the step when the absolute out-of-square difference is below 0.5 (half the
        /// tolerance), regardless of the valid flag, which is set only below 0.25; a NaN difference
        /// is never accepted.
        /// </summary>
        private void MeasureToe2OnButton(ButtonMessageModel message)
        {
            if (!double.IsNaN(_oosDiff) && _oosDiff < _distanceTolerance / 2)
            {
                OosLabelVisible = false;
                PressButtonLeftVisible = false;

                // How far each front scale moved between the two positions. Example: front1 5.0
                // and front2 9.2 give 4.2.
                _leftFrontscaleDistanceDeltaMoved = _leftDistanceFront2 - _leftDistanceFront1;
                _rightFrontscaleDistanceDeltaMoved = _rightDistanceFront2 - _rightDistanceFront1;

                // Adds the move onto the wheel front distances loaded in Activate, so the ADAS
                // distance step compares against the new position.
                _leftFrontDistance += _leftFrontscaleDistanceDeltaMoved;
                _rightFrontDistance += _rightFrontscaleDistanceDeltaMoved;

                // Stops repeated requests before leaving, so no more distance replies reach later
                // states.
                _ec.AbortRepeat();

                _stateMachine.Fire(Trigger.NextStep);
            }
        }
        #endregion

        #region adas setup step
        /// <summary>
        /// Shows the container with the radar-stand scene and clears any labels and arrows left
        /// over from the scale steps.
        /// </summary>
        private void InitADASSetup()
        {
            IsHtmlContainerActive = true;
            PressButtonLeftVisible = false;
            PressButtonRightVisible = false;

            ClearAllFlashDistanceInfo();
            ClearAllFlashArrowInfo();

            Scene = SceneType.PositionRadarStand;
        }

        /// <summary>
        /// Clears the valid flag for the distance step and advances at once; no reading is needed
        /// in this state.
        /// </summary>
        private void ADASSetupOnButton(ButtonMessageModel message)
        {
            IsHtmlContainerActive = true;
            AreCurrentStepValuesValid = false;

            // The simulator replaces its timer, seeds front distances, measured distances and
            // offsets, and starts SimChangeDistAndOffsetMeas after 1000 ms, then every 3000 ms.
            if (Simulator)
            {
                if (_timer != null)
                    _timer.Dispose();

                // These overwrite the front distances loaded in Activate and adjusted in
                // MeasureToe2 with fixed simulator values.
                _leftFrontDistance = 6.0;
                _rightFrontDistance = 6.1;

                _measuredLeftFrontDistance = 3.2;
                _measuredRightFrontDistance = 2.9;

                _offsetLeft = 60.0;
                _offsetRight = -40.0;

                _timer = new Timer(new TimerCallback(SimChangeDistAndOffsetMeas), null, 1000, 3000);
            }

            // NextStep's entry action InitADASMeasureDistance issues the first offset-distance
            // requests.
            _stateMachine.Fire(Trigger.NextStep);
        }
        #endregion

        #region ADAS measure distance and offset step
        /// <summary>
        /// Single (not repeated) requests; EnterADASMeasureDistance issues a new request after each
        /// reply, which keeps readings flowing while in this state.
        /// </summary>
        private void InitADASMeasureDistance()
        {
            _ec.Request(new RequestModelOffsetDistance(EcSide.Unit0) { TargetValidation = false });
            _ec.Request(new RequestModelOffsetDistance(EcSide.Unit1) { TargetValidation = false });
        }

        /// <summary>
        /// For each offset-distance reply, it updates one side, checks both distances against the
        /// selected vehicle data and the offsets against Global offsets, sets arrows, labels and
        /// the valid flag, then asks the same side again.
        /// </summary>
        private void EnterADASMeasureDistance(RequestModelBase message)
        {
            if (message is RequestModelOffsetDistance messageOffsetAndDist)
            {
                if (messageOffsetAndDist.ReceivedSide == EcSide.Left)
                {
                    // Left toe has Global.CenterLine subtracted and right toe has it added; these
                    // values are stored but not used further in this step.
                    _leftToe = messageOffsetAndDist.Toe - Global.CenterLine;

                    // In simulator mode the measured distance and offset keep the values driven by
                    // the timer.
                    if (!Simulator)
                    {
                        _measuredLeftFrontDistance = messageOffsetAndDist.FrontDistance;
                        _offsetLeft = messageOffsetAndDist.Offset;
                    }
                }
                else if (messageOffsetAndDist.ReceivedSide == EcSide.Right)
                {
                    _rightToe = messageOffsetAndDist.Toe + Global.CenterLine;

                    if (!Simulator)
                    {
                        _measuredRightFrontDistance = messageOffsetAndDist.FrontDistance;
                        _offsetRight = messageOffsetAndDist.Offset;
                    }
                }

                // Vehicle data is in millimetres and divided by 1000. With no model selected, both
                // stay 0, so the strict tolerance check below can never pass and the step stays
                // invalid.
                double distToleranceM = 0.0, distM = 0.0;
                if (SelectedVehicleModelData != null)
                {
                    distToleranceM = (double)(SelectedVehicleModelData.DistanceToleranceMm) / 1000;
                    distM = (double)(SelectedVehicleModelData.DistanceMm) / 1000;
                }

                // Target distance minus actual (front distance minus measured). Example: front
                // 6.0, measured 3.2 and target 3000 ± 100 mm give 3.0 - 2.8 = 0.2, above 0.1, so
                // the arrow points backward and the label shows red "0.20".
                double distDiff = distM - (_leftFrontDistance - _measuredLeftFrontDistance);

                // Positive gives Backward and negative gives Forward; inside ± tolerance no arrow
                // is shown.
                if (distDiff > distToleranceM)
                {
                    ArrowLeft = ArrowType.Backward;
                }
                else if (distDiff < -distToleranceM)
                {
                    ArrowLeft = ArrowType.Forward;
                }
                else
                {
                    ArrowLeft = ArrowType.None;
                }

                // Strictly below the tolerance, so a difference exactly at the tolerance shows no
                // arrow yet is still red.
                bool approved = System.Math.Abs(distDiff) < distToleranceM;
                string foreColor = approved ? "green" : "red";
                DistanceLeft = new DistanceValue { Color = foreColor, Text = Double.IsNaN(distDiff) ? "---" : distDiff.ToString("f2") };
                // Same check for the right side, using the right front distances.
                double distDiff2 = distM - (_rightFrontDistance - _measuredRightFrontDistance);

                if (distDiff2 > distToleranceM)
                {
                    ArrowRight = ArrowType.Backward;

                }
                else if (distDiff2 < -distToleranceM)
                {
                    ArrowRight = ArrowType.Forward;
                }
                else
                {
                    ArrowRight = ArrowType.None;
                }
                bool approved2 = System.Math.Abs(distDiff2) < distToleranceM;
                foreColor = approved2 ? "green" : "red";

                DistanceRight = new DistanceValue { Color = foreColor, Text = Double.IsNaN(distDiff2) ? "---" : distDiff2.ToString("f2") };


                // Distance approval for both sides; the offset check below can only clear it,
                // never set it.
                AreCurrentStepValuesValid = approved && approved2;
                // The offset check needs both offsets and at least two entries in each Global
                // offset list, although only entry 0 is read.
                if (!double.IsNaN(_offsetLeft) && !double.IsNaN(_offsetRight))
                {
                    if (Global.LeftOffset.Count > 1 && Global.RightOffset.Count > 1)
                    {
                        double offDiff = 0.0;
                        // Both differences negate the left value and subtract the right. Example:
                        // left 50 and right -40 give -10.
                        double measOfDiff = (-1)*_offsetLeft - _offsetRight;
                        double specOfDiff = (-1)*Global.LeftOffset[0] - Global.RightOffset[0];
                        // With scales on the vehicle, 190 is subtracted. Example: -10 gives -210,
                        // half is -105, below -24, so the arrow points Left, the label is red and
                        // its text is "-11".
                        if (_orderDetail.UseScalesOnVehicle)
                        {
                            offDiff = measOfDiff - 190;
                            
                        }
                        else
                        {
                            // Without scales, specOfDiff is corrected by the current frame's
                            // center line times achsdifferenzkorrekturrechts (the negated measured
                            // right distance minus the right front distance); the result,
                            // sprurueberhohung, is subtracted from the measured difference.
                            var achsdifferenzkorrekturrechts = -_measuredRightFrontDistance - _rightFrontDistance;
                            var sprurueberhohung = (specOfDiff - CALVENIA.itrack2.Persistance.DbHandler.Instance.GetCenterLine(CALVENIA.itrack2.Persistance.DbHandler.Instance.PluginHost.DataLayer.CurrentFrameNumber) * achsdifferenzkorrekturrechts);
                            offDiff = (measOfDiff - sprurueberhohung);
                        }

                        // Half of offDiff is compared with ±24 for the arrow and the approval; the
                        // label shows that half divided by 10, with no decimals.
                        int tolerance = 24;
                        if (offDiff / 2 > tolerance)
                        {
                            ArrowCenter = CenterArrowType.Right;

                        }
                        else if (offDiff / 2 < -tolerance)
                        {
                            ArrowCenter = CenterArrowType.Left;

                        }
                        else
                        {
                            ArrowCenter = CenterArrowType.None;

                        }

                        // Strictly below 24 in magnitude is approved; failing it clears the valid
                        // flag even when both distances passed.
                        bool approved3 = System.Math.Abs(offDiff) / 2 < tolerance;
                        foreColor = approved3 ? "green" : "red";
                        if (!approved3)
                        {
                            AreCurrentStepValuesValid = false;
                        }
                        // Example: offDiff -200 gives half -100 and a label of "-10".
                        DistanceCenter = new DistanceValue{ Color = foreColor, Text = (offDiff/2 / 10).ToString("f0") };
                    }
                    else
                    {
                        // Reached when the Global offset lists hold fewer than two entries; the
                        // dialog blocks the reply thread through Dispatcher.Invoke, and a false
                        // result returns to the main menu.
                        Dispatcher.Invoke(new Action(() =>
                        {
                            HeadsNotAligned d = new HeadsNotAligned();
                            d.LeftHead();

                            if (d.ShowDialog() == false)
                            {
                                Abort();
                            }
                        }));
                    }
                }

                // Asks the side named in the reply's WantedSide again, which keeps the reading
                // loop going until the state is left.
                _ec.Request(new RequestModelOffsetDistance(messageOffsetAndDist.WantedSide) { TargetValidation = false });
            }
        }

        /// <summary>
        /// Advances and powers off both units only when the last reply approved distances and
        /// offset; otherwise it sends a fresh request to each unit.
        /// </summary>
        private void ADASMeasureDistanceOnButton(ButtonMessageModel message)
        {
            if (AreCurrentStepValuesValid)
            {
                _ec.Request(new RequestModelPowerOff(EcSide.Both));
                _stateMachine.Fire(Trigger.NextStep);
            }
            else
            {
                _ec.Request(new RequestModelOffsetDistance(EcSide.Unit0) { TargetValidation = false });
                _ec.Request(new RequestModelOffsetDistance(EcSide.Unit1) { TargetValidation = false });
            }
        }
        #endregion

        #region control level step
        /// <summary>
        /// Clears leftover distance and offset labels and shows the level scene; readings are
        /// neither requested nor handled in this state.
        /// </summary>
        private void InitADASControlLevel()
        {
            ClearAllFlashDistanceInfo();
            ClearAllFlashArrowInfo();

            PressButtonLeftVisible = false;
            PressButtonRightVisible = false;

            Scene = SceneType.Level;
        }

        /// <summary>
        /// Switches to the rotation scene before firing NextStep, whose entry starts the toe
        /// requests.
        /// </summary>
        private void ADASControlLevelOnButton(ButtonMessageModel message)
        {
            IsHtmlContainerActive = true;
            AreCurrentStepValuesValid = false;

            Scene = SceneType.Rotation;

            _stateMachine.Fire(Trigger.NextStep);

        }
        #endregion

        #region measure and calculate rotation step
        /// <summary>
        /// Repeated toe requests for both units; each reply reaches EnterADASMeasureRotation.
        /// </summary>
        private void InitADASMeasureRotation()
        {
            _ec.RepeatRequest(new RequestModelToe(EcSide.Unit0) { TargetValidation = false });
            _ec.RepeatRequest(new RequestModelToe(EcSide.Unit1) { TargetValidation = false });
        }

        /// <summary>
        /// Computes the stand rotation from the latest left and right toe, corrected by the thrust
        /// line and center line, and approves it within 0.5 degrees.
        /// </summary>
        private void EnterADASMeasureRotation(RequestModelBase message)
        {
            if(message is RequestModelToe data)
            {
                if (data.ReceivedSide == EcSide.Left)
                {
                    _leftToe = data.Toe;
                }
                else if (data.ReceivedSide == EcSide.Right)
                {
                    _rightToe = data.Toe;
                }

                if (!Double.IsNaN(_leftToe) && !Double.IsNaN(_rightToe))
                {
                    // Half the toe difference. Example: right 3 and left -1 give 2.
                    double angleDiff = (_rightToe - _leftToe) / 2;
                    angleDiff = angleDiff - (_thrustLine - CALVENIA.itrack2.Persistance.DbHandler.Instance.GetCenterLine(CALVENIA.itrack2.Persistance.DbHandler.Instance.PluginHost.DataLayer.CurrentFrameNumber));
                    // The value is divided by 1000, taken as radians and converted to degrees.
                    // Example: 1.5 gives 0.0015 rad, about 0.086 degrees, which is approved; an
                    // exact 0.5 degrees is still approved.
                    Rotation = new RotationValue { Approved = System.Math.Abs(Angle.RadiansToDegrees((angleDiff) / 1000)) > 0.5 ? false : true, Value = Angle.RadiansToDegrees(angleDiff / 1000) };
                }
                else
                {
                    // Missing toe on either side gives an unapproved NaN rotation.
                    Rotation = new RotationValue { Approved = false, Value = Double.NaN };
                }

                // Mirrors the rotation approval so that the button handler can check it.
                AreCurrentStepValuesValid = Rotation.Approved;
            }
        }

        /// <summary>
        /// Does nothing unless the rotation is approved; it then stops the repeated toe requests
        /// and powers off the units before showing the height scene and advancing.
        /// </summary>
        private void ADASMeasureRotationOnButton(ButtonMessageModel message)
        {
            if (AreCurrentStepValuesValid)
            {
                _ec.AbortRepeat();
                _ec.Request(new RequestModelPowerOff(EcSide.Both));

                Scene = SceneType.Height;

                _stateMachine.Fire(Trigger.NextStep);
            }
        }
        #endregion

        #region measurement completed step
        /// <summary>
        /// Fills the height description for the last step, chosen by IsLPOS, and hides the Next
        /// tile since this state has no further step.
        /// </summary>
        private void InitADASMeasurementCompleted()
        {
            string toe = "??";
            if (SelectedVehicleModelData != null)
            {
                toe = ToDistanceText(SelectedVehicleModelData.HeightMm, 0);
            }

            PressButtonLeftVisible = false;
            PressButtonRightVisible = false;

            // With IsLPOS the text is the selected model's height (for example "1200 mm", or "??"
            // without a model); otherwise a fixed "100 ± 50" text with a radar target is shown.
            HeightValue = IsLPOS ? new HeightValueType
            {
                Color = "yellow",
                TargetPosition = "high",
                Text = toe,
                MeasuringPosition = "frompattern"
            } :
            new HeightValueType
            {
                Color = "yellow",
                TargetPosition = "radar",
                Text = "100 ± 50",
                MeasuringPosition = "fromedge"
            };


            // Together with ShowNextTile false, this ends the flow; any button press now only logs
            // an unhandled trigger.
            AreCurrentStepValuesValid = false;
            ShowNextTile = false;
        }
        #endregion

        /// <summary>
        /// Entry point for showing this menu. The order detail must be loaded first, because
        /// InitAnimateFiles and InitValues read it; InitValues ends by firing Init, which works
        /// only while the machine is in Idle. Afterwards the wheel front distances and the vehicle
        /// kind are loaded for later steps.
        /// </summary>
        public void Activate()
        {
            Global.HelpSystemService.SetBookmark(ItrackIIBookMark.FLS_LPOS);

            // Read again on each activation, so a changed order takes effect on the next run.
            _orderDetail = DbHandler.Instance.CurrentOrderDetail;

            // InitAnimateFiles may show the left-button hint, but the block below hides it again
            // when scales are used.
            InitAnimateFiles();
            InitValues();

            // With scales on the vehicle, the out-of-square label and button hints start empty and
            // hidden; the scale steps show them when needed.
            if (_orderDetail.UseScalesOnVehicle == true)
            {
                OosLabelContent = "";
                OosLabelVisible = false;
                PressButtonLeftVisible = false;
                PressButtonRightVisible = false;
            }

            // Selects frame 1, axle 1 before the wheel and axle queries below, which read the
            // current frame and axle.
            DbHandler.Instance.PluginHost.DataLayer.SetFrameAndAxle(1, 1);

            // The left wheel is probed with ccFrame true; a non-null wheel whose ToeRunout exceeds
            // DbHandler.NoValue keeps true, otherwise false is used for the queries that follow.
            bool ccFrame = true;
            Wheel tempForAlignIDAxle = DbHandler.Instance.GetCurrentWheel(false, ccFrame);
            if(tempForAlignIDAxle != null && tempForAlignIDAxle.ToeRunout > DbHandler.NoValue)
            {
                ccFrame = true;
            }
            else
            {
                ccFrame = false;
            }
            // This axle value is not read further in this method.
            Axle currAxle = DbHandler.Instance.GetCurrentAxle(ccFrame);

            Wheel wheelRight = DbHandler.Instance.GetCurrentWheel(true, ccFrame);
            Wheel wheelLeft = DbHandler.Instance.GetCurrentWheel(false, ccFrame);
            // These are the starting front distances; MeasureToe2OnButton adds the scale move to
            // them and the ADAS distance step subtracts the measured distance from them.
            _leftFrontDistance = wheelLeft.FrontDistance; //Used to calculate offset compensation and set the absolut moved distance of the front axle.
            _rightFrontDistance = wheelRight.FrontDistance; //Used to calculate offset compensation and set the absolut moved distance of the front axle.
            // Bus sets the bus vehicle and flags; every other vehicle type is shown as a truck.
            if ((VehicleTypes)DbHandler.Instance.GetVehicleType() == VehicleTypes.Bus)
            {
                Vehicle = AdasFLSLPOSHtmlContainer.VehicleType.Bus;
                IsTruck = false;
                IsBus = !IsTruck;
            }
            else
            {
                Vehicle = AdasFLSLPOSHtmlContainer.VehicleType.Truck;
                IsBus = false;
                IsTruck = !IsBus;
            }
            AreCurrentStepValuesValid = false;
        }

        /// <summary>
        /// Sets the initial hint and label visibility from UseScalesOnVehicle; Activate overrides
        /// part of it afterwards.
        /// </summary>
        private void InitAnimateFiles()
        {
            if (_orderDetail.UseScalesOnVehicle == true)
            {
                PressButtonLeftVisible = true;
                PressButtonRightVisible = false;
                OosLabelVisible = true;
            }
            else
            {
                PressButtonLeftVisible = false;
                PressButtonRightVisible = false;
                OosLabelVisible = false;
            }
        }
        /// <summary>
        /// Creates a new EventControl, subscribes to its events and copies the scale settings into
        /// it, then resets every reading and display value before firing Init. Because Init fires
        /// last, the VehicleChoice entry action sees the cleared state.
        /// </summary>
        private void InitValues()
        {
            // A new instance on every activation; UserControl_IsVisibleChanged detaches and
            // disposes the previous one when the control is hidden.
            _ec = new EventControl();
            _ec.OnRequest += Ec_OnRequest;
            _ec.OnButton += Ec_OnButton;
            _ec.UseSmallScales = _orderDetail.UseScalesOnVehicle;
            _ec.ScalesIsReversed = _orderDetail.ScalesIsReverse;

            // Stays 0.0 unless an axle in the first criteria frame is driven or has one of the two
            // non-steering driven types; the lowest AxleNumber among them wins.
            _thrustLine = 0.0;
            var criteria = DbHandler.Instance.GetCriteriaFrames();
            IEnumerable<Axle> axles = DbHandler.Instance.GetAxles(false, criteria[0].FrameNumber);
            if (axles != null)
            {
                // FirstOrDefault after OrderBy returns null when no axle qualifies, which the
                // check below handles.
                Axle driven1 = axles.Where(x => x.Driven == true || x.AxleType == (int)AxleTypes.NonSteeringDriven || x.AxleType == (int)AxleTypes.NonSteeringSingleWheelDriven).OrderBy(x => x.AxleNumber).FirstOrDefault();

                if (driven1 != null)
                {
                    _thrustLine = driven1.OutOfSquare; //Used to set the offset of the "thrust line".
                }
            }

            // Baseline and current out-of-square values start as NaN until the scale steps measure
            // them.
            _rearAxleScalesOnTruckOOS = Double.NaN;
            _rearAxleScalesInFrontOfTruckOOS = Double.NaN;

            // Toes are reset to 0.0 while distances are reset to NaN, so the NaN checks in the
            // scale steps effectively wait for distance readings.
            _leftToe1 = 0.0;
            _leftDistanceRear1 = Double.NaN;
            _leftDistanceFront1 = Double.NaN;

            _rightToe1 = 0.0;
            _rightDistanceRear1 = Double.NaN;
            _rightDistanceFront1 = Double.NaN;

            _leftToe2 = 0.0;
            _leftDistanceRear2 = Double.NaN;
            _leftDistanceFront2 = Double.NaN;

            _rightToe2 = 0.0;
            _rightDistanceRear2 = Double.NaN;
            _rightDistanceFront2 = Double.NaN;
            _oosDiff = Double.NaN;

            //Set html-container  hidden until run
            IsHtmlContainerActive = false;

            //Load vehicleModelData
            ObservableVehicleModelData = new ObservableCollection<VehicleModelDataEntry>(VehicleModelDataHandler.GetVehicleModelDataList());
            // Clearing the selection does not clear AreCurrentStepValuesValid, because the setter
            // only acts on non-null values; InitVehicleChoice clears it on entry.
            SelectedVehicleModelData = null;
            Scene = SceneType.None;
            ShowNextTile = true;

            ClearAllFlashDistanceInfo();
            ClearAllFlashArrowInfo();

            // Moves Idle to VehicleChoice; if the machine is in any other state, the trigger is
            // only logged and the step is not reset.
            _stateMachine.Fire(Trigger.Init);
        }
        #endregion

        #region " Event-handlers "
        /// <summary>
        /// Forwards each reply as the Message trigger; exceptions from the state handlers are
        /// written to Trace instead of propagating back into the EventControl's raise.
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
        /// Same for button presses; guard failures do not throw here, as they go to the
        /// unhandled-trigger log.
        /// </summary>
        private void Ec_OnButton(object sender, ButtonMessageModel e)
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
        #endregion

        #region " Funktion for Button Events "
        /// <summary>
        /// The Back tile leaves through Abort, which stops the simulator timer and opens the main
        /// menu.
        /// </summary>
        private void BackTile_Click(object sender, EventArgs e)
        {
            Abort();
        }

        /// <summary>
        /// The Next tile sends its press through the EventControl's SimulateButtonPressed, so it
        /// takes the same OnButton path as a hardware button.
        /// </summary>
        private void NextTile_Click(object sender, EventArgs e)
        {
            _ec.SimulateButtonPressed(0, 0);
        }
        #endregion

        #region Simulator Tests
        /// <summary>
        /// Each tick adds 0.5 to the right front distance while below 7.0 and to the left while
        /// below 6.0. Example: from 4.0, the left goes 4.5, 5.0, 5.5, 6.0 and then stops. The 4000
        /// ms sleep holds the timer's pool thread.
        /// </summary>
        private void SimChangeDistanceMeas(object state)
        {
            if (_rightDistanceFront2 < 7.0) _rightDistanceFront2 = _rightDistanceFront2 + 0.5;
            if (_leftDistanceFront2 < 6.0) _leftDistanceFront2 = _leftDistanceFront2 + 0.5;
            Thread.Sleep(4000);
        }

        /// <summary>
        /// Raises the right toe and lowers the left by 0.2 per tick until each reaches about 2.0.
        /// From the seeds 2.8 and 1.4, the current out-of-square value moves from -0.7 toward 0.
        /// </summary>
        private void SimChangeToeMeas(object state)
        {
            if (_rightToe2 < 2.0) _rightToe2 = _rightToe2 + 0.2;
            if (_leftToe2 > 2.0) _leftToe2 = _leftToe2 - 0.2;
            Thread.Sleep(4000);
        }

        /// <summary>
        /// Moves the simulated measured distances and offsets step by step toward values that pass
        /// the ADAS distance and offset checks.
        /// </summary>
        private void SimChangeDistAndOffsetMeas(object state)
        {
            // Steers front minus measured toward 3.005 in 0.03 steps and snaps to it once within
            // 0.07. Example: 6.0 - 3.2 = 2.8 is 0.205 short, so measured drops to 3.17.
            if ((3.005 - (_leftFrontDistance - _measuredLeftFrontDistance)) > 0.07)
                _measuredLeftFrontDistance -= 0.03;
            else if ((3.005 - (_leftFrontDistance - _measuredLeftFrontDistance)) < -0.07)
                _measuredLeftFrontDistance += 0.03;
            else
                _measuredLeftFrontDistance = _leftFrontDistance - 3.005;

            if ((3.005 - (_rightFrontDistance - _measuredRightFrontDistance)) > 0.07)
                _measuredRightFrontDistance -= 0.03;
            else if ((3.005 - (_rightFrontDistance - _measuredRightFrontDistance)) < -0.07)
                _measuredRightFrontDistance += 0.03;
            else
                _measuredRightFrontDistance = _rightFrontDistance - 3.005;

            // Same offset formula as EnterADASMeasureDistance, computed from the offsets before
            // this tick changes them.
            double offDiff = 0.0;
            double measOfDiff = (-1)*_offsetLeft - _offsetRight;
            double specOfDiff = (-1)*Global.LeftOffset[0] - Global.RightOffset[0];
            if (_orderDetail.UseScalesOnVehicle)
            {
                offDiff = measOfDiff - 190;
            }
            else
            {
                offDiff = measOfDiff - (specOfDiff - (CALVENIA.itrack2.Persistance.DbHandler.Instance.GetCenterLine(CALVENIA.itrack2.Persistance.DbHandler.Instance.PluginHost.DataLayer.CurrentFrameNumber) * (-_measuredRightFrontDistance - _rightFrontDistance)));

            }

            // Each offset moves 10 per tick toward entry 0 of its Global offset list.
            if (_offsetLeft > Global.LeftOffset[0])
                _offsetLeft -= 10;
            else if (_offsetLeft < Global.LeftOffset[0])
                _offsetLeft += 10;

            if (_offsetRight > Global.RightOffset[0])
                _offsetRight -= 10;
            else if (_offsetRight < Global.RightOffset[0])
                _offsetRight += 10;

            // Once both offsets are less than 20 above their targets (a negative difference also
            // qualifies), half of offDiff is added to each.
            if (_offsetRight - Global.RightOffset[0] < 20 && (_offsetLeft - Global.LeftOffset[0]) < 20)
            {
                _offsetRight += offDiff/2;
                _offsetLeft += offDiff/2;
            }
            Thread.Sleep(4000);
        }
        #endregion

        #region private helper functions

        /// <summary>
        /// Hides all three arrows in the container.
        /// </summary>
        private void ClearAllFlashArrowInfo()
        {
            ArrowLeft = ArrowType.None;
            ArrowRight = ArrowType.None;
            ArrowCenter = CenterArrowType.None;
        }
        /// <summary>
        /// Empties the three distance labels and resets their color to black.
        /// </summary>
        private void ClearAllFlashDistanceInfo()
        {
            DistanceLeft = new DistanceValue { Color = "black", Text = "" };
            DistanceRight = new DistanceValue { Color = "black", Text = "" };
            DistanceCenter = new DistanceValue { Color = "black", Text = "" };
        }
        #endregion

        #region Menu navigations methods
        /// <summary>
        /// Stops the simulator timer if there is one and switches to the main menu.
        /// </summary>
        private void Abort()
        {
            if (Simulator)
            {
                if (_timer != null)
                    _timer.Dispose();
            }
            MenuBase.ActivateMenu(MenuBase.MenuEnum.Main);
        }

        #endregion

    }
}
