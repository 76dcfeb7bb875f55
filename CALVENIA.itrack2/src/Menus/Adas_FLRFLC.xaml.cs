/*
 * Runs a step-by-step WPF procedure that positions a vehicle and a sensor calibration stand, using
 * a Stateless state machine whose states each decide which scene, arrows, distance labels and
 * buttons the bound view shows. Activate reads the current order and wheel data, builds a fresh
 * EventControl and fires Init. From then on, measurement replies and button presses from
 * EventControl become parameterized triggers that either move the machine on or are handled inside
 * the current state. After sensor selection, one branch asks for a floor-to-radar height, while
 * the other can measure toe and scale moves, then checks stand distance and offset against the
 * selected vehicle model; both branches end with level, rotation and height steps. Measured values
 * live in shared fields that later states read, so the steps must run in order, and in simulator
 * mode timers change those fields in place of the heads.
 */
using HelixToolkit.Wpf;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.itrack2.Interfaces;
using CALVENIA.itrack2.MeasureControl;
using CALVENIA.itrack2.MeasureControl.RequestModels;
using CALVENIA.itrack2.Persistance;
using CALVENIA.itrack2.ResourcePlayers;
using CALVENIA.CamAligner.VehicleModelData;
using CALVENIA.Math;
using CALVENIA.Utilities;
using CALVENIA.WPFUtilities;
using Stateless;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using CALVENIA.itrack2.dialogs;

namespace CALVENIA.itrack2.Menus
{
    /// <summary>
    /// Interaction logic for Adas_FLRFLC.xaml
    /// </summary>
    public partial class Adas_FLRFLC : UserControl, Interfaces.IView, INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Triggers of the machine: Idle resets from any configured state, Init leaves Idle,
        /// Message and ButtonMessage get typed arguments in SetupStateMachine and carry head
        /// replies and button presses, and NextStep is fired by the code itself to advance.
        /// </summary>
        public enum Trigger
        {
            Idle,
            Init,
            Message,
            ButtonMessage,
            NextStep
        }
        /// <summary>
        /// Steps of the procedure; SetupStateMachine wires them, and MeasureToe1, MeasureDistance
        /// and MeasureToe2 are reached only when the order uses scales on the vehicle.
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
            SelectSensor,
            FLRSelected,
            FLCSelected,
            FLRSetup,
            FLRDistance
        }
        public enum Sensors
        {
            FLR,
            FLC
        }
        public Sensors SelectedSensor;

        // ----------------- this is for ADAS -------------------

        #region Constants
        private double _thrustLine;
        /// <summary>
        /// Current order, loaded in Activate; its UseScalesOnVehicle flag picks the FLC path after
        /// FLCSelected and the offset formula in the distance step, so it must be set before the
        /// machine leaves Idle.
        /// </summary>
        private OrderDetail _orderDetail;
        /// <summary>
        /// Toe of each head from the first scale measurement; InitValues sets these to 0 rather
        /// than NaN, so in MeasureToe1OnRequest it is mainly the front distances that make the code
        /// wait until both sides have replied.
        /// </summary>
        private double _leftToe1;
        private double _rightToe1;
        /// <summary>
        /// Smallest move each front scale must make between the first and second measurement, in
        /// the unit of the front distances; the simulator also uses it as its starting front
        /// distance.
        /// </summary>
        private const double _minLengthBetweenTruckAndScales = 4.0;
        /// <summary>
        /// Largest allowed gap between the right and left scale moves in MeasureDistance; e.g. a
        /// right move of 4.5 and a left move of 4.3 differ by 0.2 and fail.
        /// </summary>
        private const double _maxOffsetBetweenRightAndLeft = 0.1;
        /// <summary>
        /// Largest allowed gap between the left and right front distances in the first toe
        /// measurement before the heads-not-aligned dialog is shown.
        /// </summary>
        private const double _distanceTolerance = 1.0;
        #endregion

        #region Fields
        /// <summary>
        /// Link to the measuring heads; InitValues makes a new one on each activation, its
        /// OnRequest and OnButton events feed the state machine, and UserControl_IsVisibleChanged
        /// unsubscribes and disposes it.
        /// </summary>
        private EventControl _ec;

        /// <summary>
        /// Toe values for the stand and rotation steps; EnterADASMeasureDistance stores them
        /// shifted by Global.CenterLine, and EnterADASMeasureRotation overwrites them with the raw
        /// toe.
        /// </summary>
        private double _leftToe = double.NaN;
        private double _rightToe = double.NaN;
        /// <summary>
        /// Wheel front distances read from the database in Activate; MeasureToe2OnButton adds the
        /// scale moves to them, and the stand distance is this value minus the head reading.
        /// </summary>
        private double _leftFrontDistance = double.NaN;
        private double _rightFrontDistance = double.NaN;

        /// <summary>
        /// Front distances reported by the heads during the stand distance step, or seeded and
        /// stepped by the simulator timer.
        /// </summary>
        private double _measuredLeftFrontDistance = double.NaN;
        private double _measuredRightFrontDistance = double.NaN;

        /// <summary>
        /// Half the right-minus-left toe from the first toe measurement; EnterMeasureToe2 compares
        /// it with the same value taken after the scales moved.
        /// </summary>
        private double _rearAxleScalesOnTruckOOS = double.NaN;
        private double _rearAxleScalesInFrontOfTruckOOS = double.NaN;
        /// <summary>
        /// Difference between the two out-of-square values, then replaced by its absolute value; it
        /// stays NaN until the second toe step has seen a reply, which blocks MeasureToe2OnButton.
        /// </summary>
        private double _oosDiff = double.NaN;
        /// <summary>
        /// Lateral offsets from each head in the stand distance step; while either is NaN the
        /// centre offset check is skipped.
        /// </summary>
        private double _offsetLeft = double.NaN;
        private double _offsetRight = double.NaN;
        /// <summary>
        /// Simulator timer; InitMeasureToe2, ADASSetupOnButton and Abort dispose any earlier one
        /// before the next simulated step or on leaving.
        /// </summary>
        private System.Threading.Timer _timer = null;
        // ----------------- this is for FLC Stepfunktion -------------------
        #region Private Fields

        private StateMachine<States, Trigger> _stateMachine;
        /// <summary>
        /// Message trigger with a RequestModelBase argument; Ec_OnRequest fires it for each reply
        /// so the current state's internal transition handles the reply.
        /// </summary>
        private StateMachine<States, Trigger>.TriggerWithParameters<RequestModelBase> _requestTrigger;
        /// <summary>
        /// ButtonMessage trigger with a ButtonMessageModel argument; in selection states it changes
        /// state through a guard, in measuring states it calls the state's button handler without
        /// leaving the state.
        /// </summary>
        private StateMachine<States, Trigger>.TriggerWithParameters<ButtonMessageModel> _buttonTrigger;

        /// <summary>
        /// Front and rear distances from the first scale measurement; the front ones are the base
        /// the scale moves are measured against.
        /// </summary>
        private double _leftDistanceRear1 = double.NaN;
        private double _leftDistanceFront1 = double.NaN;
        private double _rightDistanceRear1 = double.NaN;
        private double _rightDistanceFront1 = double.NaN;

        /// <summary>
        /// Toe and distances from the second scale measurement, after the scales have been moved;
        /// InitValues resets toes to 0 and distances to NaN.
        /// </summary>
        private double _leftToe2 = double.NaN;
        private double _leftDistanceRear2 = double.NaN;
        private double _leftDistanceFront2 = double.NaN;

        private double _rightToe2 = double.NaN;
        private double _rightDistanceRear2 = double.NaN;
        private double _rightDistanceFront2 = double.NaN;

        /// <summary>
        /// How far each front scale moved between the two measurements; added to the wheel front
        /// distances once the second toe check passes.
        /// </summary>
        private double _leftFrontscaleDistanceDeltaMoved = double.NaN;
        private double _rightFrontscaleDistanceDeltaMoved = double.NaN;

        /// <summary>
        /// True picks the FLC branch when the button is pressed in SelectSensor and the
        /// pattern-based height display at the end.
        /// </summary>
        private bool _isFlc;
        private bool _oosLabelVisible;

        private bool _PressButtonLeftVisible = false;
        private bool _PressButtonRightVisible = false;
        /// <summary>
        /// Gate read by several PermitIf guards and button handlers and shown by the view; several
        /// entry actions clear it and each step's checks set it.
        /// </summary>
        private bool _areCurrentStepValuesValid = false;
        /// <summary>
        /// Cleared only at the final step, to hide the Next tile.
        /// </summary>
        private bool _showNextTile = true;

        private string _oosLabelContent;
        private SolidColorBrush _oosLabelForeground;

        private AdasFLRFLCHtmlContainer.SceneType _scene;

        /// <summary>
        /// Values the HTML container draws; each is set through its property below so
        /// PropertyChanged lets the view redraw.
        /// </summary>
        AdasFLRFLCHtmlContainer.DistanceValue _DistanceLeft;
        AdasFLRFLCHtmlContainer.DistanceValue _DistanceRight;
        AdasFLRFLCHtmlContainer.DistanceValue _DistanceCenter;
        AdasFLRFLCHtmlContainer.ArrowType _ArrowLeft;
        AdasFLRFLCHtmlContainer.ArrowType _ArrowRight;
        AdasFLRFLCHtmlContainer.CenterArrowType _ArrowCenter;
        AdasFLRFLCHtmlContainer.RotationValue _Rotation;
        AdasFLRFLCHtmlContainer.VehicleType _Vehicle;
        AdasFLRFLCHtmlContainer.HeightValueType _HeightValue;


        /// <summary>
        /// Its property raises change notices for both IsHtmlContainerActive and the derived
        /// IsHtmlContainerInActive, so views bound to either stay in step.
        /// </summary>
        private bool _isHtmlContainerActive;

        private bool _showRadar;
        private bool _showSelectVehicle;
        private bool _isTruck;
        private bool _isBus;

        /// <summary>
        /// Chosen vehicle model; its distance, tolerance and height feed the stand distance check
        /// and the final height label.
        /// </summary>
        private VehicleModelDataEntry _selectedVehicleModelData;

        private string _distanceText;
        private int _BoardFloorDistance;
        private string _floorToRadarDistance;

        #endregion Private Fields
        #endregion Fields

        #region Constructors

        /// <summary>
        /// The machine is built before InitializeComponent, so bindings that read IsFlc,
        /// FloorToRadarDistance or the error indexer while the XAML loads find a machine to query.
        /// </summary>
        public Adas_FLRFLC()
        {
            // Queued firing means a Fire call made inside an entry action, such as the NextStep in
            // InitFlCSelected, runs after the current transition has finished instead of nesting
            // inside it.
            _stateMachine = new StateMachine<States, Trigger>(States.Idle, FiringMode.Queued);
            // A trigger with no permitted transition, including a button press whose guard is
            // false, is logged instead of raising an exception.
            _stateMachine.OnUnhandledTrigger((state, trigger) => PrintUnhandledTrigger(state, trigger));

            SetupStateMachine();
            this.InitializeComponent();
        }

        #endregion Constructors
        #region Event Handlers

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the given name, or the caller's member name when omitted; a
        /// blank name is dropped, so no all-properties notice is sent.
        /// </summary>
        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            if(!string.IsNullOrWhiteSpace(propertyName))
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion Event Handlers
        // Get translations dynamically fetched

        public object Translate
        {
            // Translation object from the language service for view bindings; the same object
            // gives the OK text used in the distance labels.
            get { return Global.LanguageService.Translate; }
        }

        // Get the simulator state.
        public bool Simulator
        {
            // Simulator flag of the first communication head, false when that entry is null; it
            // decides whether readings come from the heads or from the simulator timers.
            get { return Global.CommunicationHead[0]?.Simulator ?? false; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether FLC Sensor is active
        /// </summary>
        public bool IsFlc
        {
            get
            {
                return _isFlc;
            }
            set
            {

                // In SelectSensor any choice counts as a finished step so the view can offer Next;
                // which sensor state follows is decided by IsFlc in the guards.
                if (_stateMachine.State == States.SelectSensor)
                {
                    AreCurrentStepValuesValid = true;
                }

                _isFlc = value;
                OnPropertyChanged("IsFlc");
            }
        }

        /// <summary>
        /// Gets or sets the press button left visibility.
        /// </summary>
        /// <value>
        /// The press button left visibility.
        /// </value>
        public bool PressButtonLeftVisible
        {
            get { return _PressButtonLeftVisible; }
            set
            {
                _PressButtonLeftVisible = value;
                OnPropertyChanged("PressButtonLeftVisible");
            }
        }

        /// <summary>
        /// Gets or sets the press button right visibility.
        /// </summary>
        /// <value>
        /// The press button right visibility.
        /// </value>
        public bool PressButtonRightVisible
        {
            get { return _PressButtonRightVisible; }
            set
            {
                _PressButtonRightVisible = value;
                OnPropertyChanged("PressButtonRightVisible");
            }
        }

        /// <summary>
        /// Gets or sets the visibility of out of square label
        /// </summary>
        public bool OosLabelVisible
        {
            get
            {
                return _oosLabelVisible;
            }
            set
            {
                _oosLabelVisible = value;
                OnPropertyChanged("OosLabelVisible");
            }
        }

        /// <summary>
        /// Gets or sets the out of square label content
        /// </summary>
        public string OosLabelContent
        {
            get
            {
                return _oosLabelContent;
            }
            set
            {
                _oosLabelContent = value;
                OnPropertyChanged("OosLabelContent");
            }
        }

        /// <summary>
        /// Gets or sets the out of square label foreground
        /// </summary>
        public SolidColorBrush OosLabelForeground
        {
            get
            {
                return _oosLabelForeground;
            }
            set
            {
                _oosLabelForeground = value;
                OnPropertyChanged("OosLabelForeground");
            }
        }

        /// <summary>
        /// Gets or sets the scene for the htmlcontainer
        /// </summary>
        public AdasFLRFLCHtmlContainer.SceneType Scene
        {
            get { return _scene; }
            set
            {
                _scene = value;
                OnPropertyChanged("Scene");
            }
        }

        /// <summary>
        /// Gets or sets the distance data for the htmlcontainer
        /// </summary>
        public AdasFLRFLCHtmlContainer.DistanceValue DistanceLeft
        {
            get { return _DistanceLeft; }
            set
            {
                _DistanceLeft = value;
                OnPropertyChanged("DistanceLeft");
            }
        }

        /// <summary>
        /// Gets or sets the distance data for the htmlcontainer
        /// </summary>
        public AdasFLRFLCHtmlContainer.DistanceValue DistanceRight
        {
            get { return _DistanceRight; }
            set
            {
                _DistanceRight = value;
                OnPropertyChanged("DistanceRight");
            }
        }

        /// <summary>
        /// Gets or sets the distance data for the htmlcontainer
        /// </summary>
        public AdasFLRFLCHtmlContainer.DistanceValue DistanceCenter
        {
            get { return _DistanceCenter; }
            set
            {
                _DistanceCenter = value;
                OnPropertyChanged("DistanceCenter");
            }
        }

        /// <summary>
        /// Gets or sets the arrow left for the htmlcontainer
        /// </summary>
        public AdasFLRFLCHtmlContainer.ArrowType ArrowLeft
        {
            get { return _ArrowLeft; }
            set
            {
                _ArrowLeft = value;
                OnPropertyChanged("ArrowLeft");
            }
        }

        /// <summary>
        /// Gets or sets the arrow right for the htmlcontainer
        /// </summary>
        public AdasFLRFLCHtmlContainer.ArrowType ArrowRight
        {
            get { return _ArrowRight; }
            set
            {
                _ArrowRight = value;
                OnPropertyChanged("ArrowRight");
            }
        }

        /// <summary>
        /// Gets or sets the arrow center for the htmlcontainer
        /// </summary>
        public AdasFLRFLCHtmlContainer.CenterArrowType ArrowCenter
        {
            get { return _ArrowCenter; }
            set
            {
                _ArrowCenter = value;
                OnPropertyChanged("ArrowCenter");
            }
        }

        /// <summary>
        /// Gets or sets the rotation for the htmlcontainer
        /// </summary>
        public AdasFLRFLCHtmlContainer.RotationValue Rotation
        {
            get { return _Rotation; }
            set
            {
                _Rotation = value;
                OnPropertyChanged("Rotation");
            }
        }

        /// <summary>
        /// Gets or sets the vehicle for the htmlcontainer
        /// </summary>
        public AdasFLRFLCHtmlContainer.VehicleType Vehicle
        {
            get { return _Vehicle; }
            set
            {
                _Vehicle = value;
                OnPropertyChanged("Vehicle");
            }
        }

        /// <summary>
        /// Gets or sets the height values for the htmlcontainer
        /// </summary>
        public AdasFLRFLCHtmlContainer.HeightValueType HeightValue
        {
            get { return _HeightValue; }
            set
            {
                _HeightValue = value;
                OnPropertyChanged("HeightValue");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the demands of the current step is filled and approved
        /// </summary>
        public bool AreCurrentStepValuesValid
        {
            get
            {
                return _areCurrentStepValuesValid;
            }
            set
            {
                _areCurrentStepValuesValid = value;
                OnPropertyChanged("AreCurrentStepValuesValid");
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the next tile i shown
        /// </summary>
        public bool ShowNextTile
        {
            get
            {
                return _showNextTile;
            }
            set
            {
                _showNextTile = value;
                OnPropertyChanged("ShowNextTile");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the htmlcontainer is active and visible.
        /// </summary>
        public bool IsHtmlContainerActive
        {
            get
            {
                return _isHtmlContainerActive;
            }
            set
            {
                _isHtmlContainerActive = value;
                OnPropertyChanged("IsHtmlContainerActive");
                OnPropertyChanged("IsHtmlContainerInActive");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the 3D view in the BackGround is visible.
        /// </summary>
        public bool ShowRadar
        {
            get
            {
                return _showRadar;
            }
            set
            {
                _showRadar = value;
                OnPropertyChanged("ShowRadar");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Panel with the Copmbo Box is visible.
        /// </summary>
        public bool ShowSelectVehicle
        {
            get
            {
                return _showSelectVehicle;
            }
            set
            {
                _showSelectVehicle = value;
                OnPropertyChanged("ShowSelectVehicle");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the selected Vehicle is of Type Truck.
        /// </summary>
        public bool IsTruck
        {
            get
            {
                return _isTruck;
            }
            set
            {
                _isTruck = value;
                OnPropertyChanged("IsTruck");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the selected Vehicle is of Type Bus.
        /// </summary>
        public bool IsBus
        {
            get
            {
                return _isBus;
            }
            set
            {
                _isBus = value;
                OnPropertyChanged("IsBus");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the htmlcontainer is inactive and invisible.
        /// </summary>
        public bool IsHtmlContainerInActive
        {
            get { return !_isHtmlContainerActive; }
        }

        /// <summary>
        /// Gets the observable vehicle model data.
        /// </summary>
        public ObservableCollection<VehicleModelDataEntry> ObservableVehicleModelData
        {
            get; private set;
        }

        /// <summary>
        /// Gets or sets the selected vehicle model data.
        /// </summary>
        public VehicleModelDataEntry SelectedVehicleModelData
        {
            get { return _selectedVehicleModelData; }
            set
            {
                _selectedVehicleModelData = value;
                // Choosing a model lets the VehicleChoice guard pass and shows its distance text,
                // e.g. 1500 and 20 give "1500 ± 20 mm"; setting null, as InitValues does, leaves
                // the flag and the text as they were.
                if (_selectedVehicleModelData != null)
                {
                    AreCurrentStepValuesValid = true;
                    DistanceText = ToDistanceText(_selectedVehicleModelData.DistanceMm, _selectedVehicleModelData.DistanceToleranceMm);
                }
                OnPropertyChanged("SelectedVehicleModelData");
            }
        }

        public string DistanceText
        {
            get
            {
                return _distanceText;
            }
            set
            {
                _distanceText = value;
                OnPropertyChanged("DistanceText");
            }
        }

        public int BoardToFloorDistance
        {
            get
            {
                return _BoardFloorDistance;
            }
            set
            {
                _BoardFloorDistance = value;
                OnPropertyChanged("BoardToFloorDistance");
            }
        }

        public string FloorToRadarDistance
        {
            get
            {
                return _floorToRadarDistance;
            }
            set
            {
                _floorToRadarDistance = value;
                bool result;
                int val;
                // A whole-number text becomes BoardToFloorDistance by subtracting 700, with
                // anything below 100 raised to 100; e.g. "950" gives 250 and "750" gives 100. Only
                // in FLRSelected does a parsed value mark the step valid, while text that fails to
                // parse clears the flag in any state.
                result = int.TryParse(_floorToRadarDistance, out val);
                if (result)
                {
                    BoardToFloorDistance = (val - 700);
                    if (BoardToFloorDistance < 100)
                    {
                        BoardToFloorDistance = 100;
                    }

                    if (_stateMachine.State == States.FLRSelected) AreCurrentStepValuesValid = true;

                }
                else
                {
                    AreCurrentStepValuesValid = false;
                }
                OnPropertyChanged("FloorToRadarDistance");
            }
        }

        /// <summary>
        /// Object-level error for IDataErrorInfo; none is reported, only per-property errors from
        /// the indexer.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Validates only FloorToRadarDistance and only while in FLRSelected; blank text or text
        /// int.TryParse rejects, such as "12.5", returns a message, and anything else returns null,
        /// meaning no error.
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                string msg = null;

                if (_stateMachine.State == States.FLRSelected)
                {
                    switch (propertyName)
                    {
                        case "FloorToRadarDistance":
                            if (string.IsNullOrWhiteSpace(FloorToRadarDistance))
                            {
                                return "no whitespace";
                            }

                            int i;
                            if (int.TryParse(FloorToRadarDistance, out i).Equals(false))
                            {
                                return "only numbers & no decimals";
                            }
                            break;
                        default:
                            break;
                    }
                }
                return msg;
            }
        }

        #region Properties

        /// <summary>
        /// Configured unit passed to Lenght.Format, together with a decimal count, for the distance
        /// labels.
        /// </summary>
        private LenghtUnit LengthUnit
        {
            get { return Global.HomeBaseConfiguration.UnitLenght; }
        }

        /// <summary>
        /// Label for metres, fixed whatever LengthUnit is configured.
        /// </summary>
        public string LengthUnitText
        {
            get { return CALVENIA.Math.Lenght.GetLengthUnitLabel(CALVENIA.Math.LenghtUnit.m); }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Prints the unhandled trigger.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <param name="trigger">The trigger.</param>
        private void PrintUnhandledTrigger(States state, Trigger trigger)
        {
            // Writes the state and trigger to the debug log; this happens, for example, when Next
            // is pressed before a step's guard holds.
            string msg = String.Format("Unhandled trigger in {0}, state = {1}, trigger = {2}", "PlaceLposUnitMenu", state, trigger);
            Global.Logger.Debug(msg);
        }

        /// <summary>
        /// Sets up the  state machine.
        /// </summary>
        private void SetupStateMachine()
        {
            // The typed triggers must be registered before Configure uses them in PermitIf and
            // InternalTransition below.
            _requestTrigger = _stateMachine.SetTriggerParameters<RequestModelBase>(Trigger.Message);
            _buttonTrigger = _stateMachine.SetTriggerParameters<ButtonMessageModel>(Trigger.ButtonMessage);
            // Idle re-enters itself on Idle, so hiding the control while idle still runs InitIdle;
            // Init is the only way into the procedure.
            _stateMachine.Configure(States.Idle)
                    .PermitReentry(Trigger.Idle)
                    .Permit(Trigger.Init, States.VehicleChoice)
                    .OnEntry(() => InitIdle());

            // A button press moves on only after SelectedVehicleModelData has been set to a model,
            // because its setter is what sets the flag cleared by InitVehicleChoice.
            _stateMachine.Configure(States.VehicleChoice)
                    .Permit(Trigger.Idle, States.Idle)
                    .PermitIf(_buttonTrigger, States.SelectSensor, _ => AreCurrentStepValuesValid)
                    .OnEntry(() => InitVehicleChoice());

            // The button goes to FLRSelected or FLCSelected depending on IsFlc; as exactly one of
            // the two guards holds, a press here always moves on.
            _stateMachine.Configure(States.SelectSensor).Permit(Trigger.Idle, States.Idle)
                    .PermitIf(_buttonTrigger, States.FLRSelected, _ => IsFlc.Equals(false))
                    .PermitIf(_buttonTrigger, States.FLCSelected, _ => IsFlc.Equals(true))
            .OnEntry(() => InitSelectSensor());

            // Moves on once FloorToRadarDistance has parsed in this state; the seeded "0" from
            // InitFLRSelected already counts.
            _stateMachine.Configure(States.FLRSelected).Permit(Trigger.Idle, States.Idle)
                    .PermitIf(_buttonTrigger, States.FLRSetup, _ => AreCurrentStepValuesValid)
            .OnEntry(() => InitFLRSelected());

            // No guard is given here, so the button moves straight on to FLRDistance.
            _stateMachine.Configure(States.FLRSetup).Permit(Trigger.Idle, States.Idle)
                    .PermitIf(_buttonTrigger, States.FLRDistance)
            .OnEntry(() => InitFLRSetup());

            // The flag checked here still holds from FLRSelected, since neither InitFLRSetup nor
            // InitFLRDistance touches it.
            _stateMachine.Configure(States.FLRDistance).Permit(Trigger.Idle, States.Idle)
                    .PermitIf(_buttonTrigger, States.ADASControlLevel, _ => AreCurrentStepValuesValid)
            .OnEntry(() => InitFLRDistance());

            // Its entry fires NextStep at once, and UseScalesOnVehicle picks the scale-measuring
            // steps or goes straight to stand setup.
            _stateMachine.Configure(States.FLCSelected).Permit(Trigger.Idle, States.Idle)
                    .PermitIf(Trigger.NextStep, States.MeasureToe1, () => _orderDetail.UseScalesOnVehicle)
                    .PermitIf(Trigger.NextStep, States.ADASSetup, () => !_orderDetail.UseScalesOnVehicle)
            .OnEntry(() => InitFlCSelected());

            // Button presses start repeated distance requests and replies collect in
            // MeasureToe1OnRequest, which fires NextStep itself when both sides agree; internal
            // transitions keep the state, so InitMeasureToe1 does not rerun.
            _stateMachine.Configure(States.MeasureToe1).Permit(Trigger.Idle, States.Idle)
                    .Permit(Trigger.NextStep, States.MeasureDistance)
                    .OnEntry(() => InitMeasureToe1())
                    .InternalTransition<ButtonMessageModel>(_buttonTrigger, (message, t) => MeasureToe1OnButton(message))
                    .InternalTransition<RequestModelBase>(_requestTrigger, (message, t) => MeasureToe1OnRequest(message));

            // Unlike the toe steps, the button here is a real state change, guarded by the flag
            // that EnterMeasureDistance sets from the scale moves.
            _stateMachine.Configure(States.MeasureDistance).Permit(Trigger.Idle, States.Idle)
                    .PermitIf(_buttonTrigger, States.MeasureToe2, _ => AreCurrentStepValuesValid)
                    .OnEntry(() => InitMeasureDistance())
                    .InternalTransition<RequestModelBase>(_requestTrigger, (message, t) => EnterMeasureDistance(message));

            // Replies refresh the out-of-square display and the button handler decides whether to
            // fire NextStep.
            _stateMachine.Configure(States.MeasureToe2).Permit(Trigger.Idle, States.Idle)
                    .Permit(Trigger.NextStep, States.ADASSetup)
                    .OnEntry(() => InitMeasureToe2())
                    .InternalTransition<RequestModelBase>(_requestTrigger, (message, t) => EnterMeasureToe2(message))
                    .InternalTransition<ButtonMessageModel>(_buttonTrigger, (message, t) => MeasureToe2OnButton(message));

            // The button is handled inside the state and its handler fires NextStep, so this setup
            // scene lasts until the first press.
            _stateMachine.Configure(States.ADASSetup).Permit(Trigger.Idle, States.Idle)
                    .Permit(Trigger.NextStep, States.ADASMeasureDistance)
                    .OnEntry(() => InitADASSetup())
                    .InternalTransition<ButtonMessageModel>(_buttonTrigger, (message, t) => ADASSetupOnButton(message));

            // Replies update arrows and labels and request the next reading; a valid press powers
            // off the heads and moves on.
            _stateMachine.Configure(States.ADASMeasureDistance).Permit(Trigger.Idle, States.Idle)
                    .Permit(Trigger.NextStep, States.ADASControlLevel)
                    .OnEntry(() => InitADASMeasureDistance())
                    .InternalTransition<RequestModelBase>(_requestTrigger, (message, t) => EnterADASMeasureDistance(message))
                    .InternalTransition<ButtonMessageModel>(_buttonTrigger, (message, t) => ADASMeasureDistanceOnButton(message));

            // Any button press moves on to rotation; nothing is measured at this step.
            _stateMachine.Configure(States.ADASControlLevel).Permit(Trigger.Idle, States.Idle)
                    .Permit(Trigger.NextStep, States.ADASMeasureRotation)
                    .OnEntry(() => InitADASControlLevel())
                    .InternalTransition<ButtonMessageModel>(_buttonTrigger, (message, t) => ADASControlLevelOnButton(message));

            // Repeated toe replies update the rotation value and only an approved value lets the
            // button finish.
            _stateMachine.Configure(States.ADASMeasureRotation)
                    .Permit(Trigger.Idle, States.Idle)
                    .Permit(Trigger.NextStep, States.ADASMeasurementCompleted)
                    .OnEntry(() => InitADASMeasureRotation())
                    .InternalTransition<RequestModelBase>(_requestTrigger, (message, t) => EnterADASMeasureRotation(message))
                    .InternalTransition<ButtonMessageModel>(_buttonTrigger, (message, t) => ADASMeasureRotationOnButton(message));

            // Final step: only Idle leaves it, as no button or message transition is configured.
            _stateMachine.Configure(States.ADASMeasurementCompleted)
                    .Permit(Trigger.Idle, States.Idle)
                    .OnEntry(() => InitADASMeasurementCompleted());

        }

        /// <summary>
        /// Prints a transition's destination, source, reentry flag and trigger to the console,
        /// listing current state and destination apart when they differ.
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

        #region StateMachine Actions

        private void InitFlCSelected()
        {
            // With queued firing this NextStep runs after entry completes, so FLCSelected is
            // passed through without waiting for input.
            _stateMachine.Fire(Trigger.NextStep);
        }

        private void InitFLRSetup()
        {
            // FLR setup scene in the HTML container, with the radar view and vehicle list hidden.
            ShowRadar = false;
            Scene = AdasFLRFLCHtmlContainer.SceneType.FLRSetup;
            IsHtmlContainerActive = true;
            ShowSelectVehicle = false;
        }

        private void InitFLRDistance()
        {
            ShowRadar = false;
            Scene = AdasFLRFLCHtmlContainer.SceneType.FLRDistance;
            IsHtmlContainerActive = true;
            ShowSelectVehicle = false;

        }

        private void InitFLRSelected()
        {
            // Seeding "0" runs the FloorToRadarDistance setter, which stores 100 in
            // BoardToFloorDistance and, since the machine is already in FLRSelected during entry,
            // marks the step valid.
            FloorToRadarDistance = "0";
            ShowRadar = true;
            IsHtmlContainerActive = false;
        }

        private void InitIdle()
        {
            // Blanks every label and arrow and hides the HTML container, so a later run starts
            // from a clean view.
            ClearAllFlashDistanceInfo();
            ClearAllFlashArrowInfo();
            IsHtmlContainerActive = false;
        }

        private void InitVehicleChoice()
        {
            ShowRadar = false;
            IsHtmlContainerActive = false;
            ShowSelectVehicle = true;
            // Cleared so the Next guard waits for a new vehicle model selection.
            AreCurrentStepValuesValid = false;

        }

        private void InitSelectSensor()
        {
            ShowSelectVehicle = false;
            // Cleared until the view sets IsFlc while in this state.
            AreCurrentStepValuesValid = false;
            Scene = AdasFLRFLCHtmlContainer.SceneType.SelectSesnor;
            IsHtmlContainerActive = true;
        }

        private void InitMeasureToe1()
        {
            Scene = AdasFLRFLCHtmlContainer.SceneType.SetupVehicle;
            IsHtmlContainerActive = true;
        }

        private void MeasureToe1OnButton(ButtonMessageModel message)
        {
            // Repeated distance requests on both units without target validation; replies come
            // back through Ec_OnRequest as Message triggers.
            _ec.RepeatRequest(new RequestModelDistance(EcSide.Unit0) { TargetValidation = false });
            _ec.RepeatRequest(new RequestModelDistance(EcSide.Unit1) { TargetValidation = false });
        }

        /// <summary>
        /// Stores toe and distances for the side the reply came from; nothing is checked until both
        /// sides have a toe and a front distance.
        /// </summary>
        private void MeasureToe1OnRequest(RequestModelBase message)
        {
            if (message is RequestModelDistance m)
            {
                if (m.ReceivedSide == EcSide.Left)
                {
                    _leftToe1 = m.Toe;
                    _leftDistanceFront1 = m.FrontDistance;
                    _leftDistanceRear1 = m.RearDistance;
                }
                else if (m.ReceivedSide == EcSide.Right)
                {
                    _rightToe1 = m.Toe;
                    _rightDistanceFront1 = m.FrontDistance;
                    _rightDistanceRear1 = m.RearDistance;
                }

                // receive one request for each head, start logic for both
                if (!double.IsNaN(_leftToe1) && !double.IsNaN(_rightToe1) && !double.IsNaN(_leftDistanceFront1) && !double.IsNaN(_rightDistanceFront1))
                {
                    // Front distances more than 1.0 apart show the heads-not-aligned dialog on the
                    // UI thread, e.g. 3.4 and 2.2 differ by 1.2; a false dialog result aborts to
                    // the main menu, otherwise requests are not stopped and later replies are
                    // checked again.
                    if (System.Math.Abs(_rightDistanceFront1 - _leftDistanceFront1) > _distanceTolerance)
                    {
                        this.Dispatcher.Invoke(() =>
                            {
                                using (HeadsNotAligned HeadsNotAligned = new HeadsNotAligned())
                                {
                                    if (!HeadsNotAligned.IsActive)
                                    {
                                        HeadsNotAligned.LeftHead();
                                        if (HeadsNotAligned.ShowDialog() == false)
                                        {
                                            Abort();
                                        }
                                        HeadsNotAligned.Close();
                                    }
                                }
                            });
                    }

                    else
                    {
                        // Half the right-minus-left toe is kept as the first out-of-square value,
                        // e.g. toes 1.0 and 3.0 give 1.0; repeating then stops, both heads are
                        // powered off and NextStep moves to MeasureDistance.
                        _rearAxleScalesOnTruckOOS = ((_rightToe1 - _leftToe1) / 2.0);
                        PressButtonRightVisible = false;
                        OosLabelVisible = false;
                        _ec.AbortRepeat();
                        _ec.Request(new RequestModelPowerOff(EcSide.Both));
                        _stateMachine.Fire(Trigger.NextStep);
                    }
                }
            }
        }

        private void InitMeasureDistance()
        {
            // Buttons hidden and the flag cleared so the MeasureDistance guard waits for
            // EnterMeasureDistance to accept the scale moves.
            PressButtonLeftVisible = false;
            PressButtonRightVisible = false;
            AreCurrentStepValuesValid = false;
            Scene = AdasFLRFLCHtmlContainer.SceneType.PositionVehicleScales;
            ClearAllFlashArrowInfo();
            ClearAllFlashDistanceInfo();
            // The centre label starts red as "> " followed by the minimum move formatted with no
            // decimals.
            DistanceCenter = new AdasFLRFLCHtmlContainer.DistanceValue() { Color = "red", Text = "> " + CALVENIA.Math.Lenght.Format(_minLengthBetweenTruckAndScales, LengthUnit, 0) };

            // In the simulator both front distances start at the minimum move and a timer raises
            // them every 4 s after 2 s; with real heads they arrive through the repeated requests
            // below.
            if (Simulator)
            {
                _leftDistanceFront2 = _minLengthBetweenTruckAndScales;
                _rightDistanceFront2 = _minLengthBetweenTruckAndScales;
                _timer = new System.Threading.Timer(SimChangeDistanceMeas, null, 2000, 4000);
            }
            _ec.RepeatRequest(new RequestModelDistance(EcSide.Unit0) { TargetValidation = false });
            _ec.RepeatRequest(new RequestModelDistance(EcSide.Unit1) { TargetValidation = false });
        }

        private void EnterMeasureDistance(RequestModelBase message)
        {
            if (message is RequestModelDistance m)
            {
                if (m.ReceivedSide == EcSide.Left)
                {
                    _leftToe2 = m.Toe;
                    _leftDistanceRear2 = m.RearDistance;
                    // In simulator mode the front distance is left to the timer, while toe and
                    // rear distance still come from the reply.
                    if (!Simulator)
                    {
                        _leftDistanceFront2 = m.FrontDistance;
                    }
                }
                else if (m.ReceivedSide == EcSide.Right)
                {
                    _rightToe2 = m.Toe;
                    _rightDistanceRear2 = m.RearDistance;
                    if (!Simulator)
                    {
                        _rightDistanceFront2 = m.FrontDistance;
                    }
                }

                ClearAllFlashArrowInfo();

                if (!double.IsNaN(_rightDistanceFront2) && !double.IsNaN(_leftDistanceFront2))
                {
                    // Each scale must have moved at least the minimum from its first measurement;
                    // e.g. first 2.0 and now 5.5 is a 3.5 move, short of 4.0, so both arrows ask
                    // for backward and the left and centre labels turn red.
                    if ((_rightDistanceFront2 - _rightDistanceFront1 < _minLengthBetweenTruckAndScales) || (_leftDistanceFront2 - _leftDistanceFront1 < _minLengthBetweenTruckAndScales))
                    {
                        AreCurrentStepValuesValid = false;
                        DistanceLeft = new AdasFLRFLCHtmlContainer.DistanceValue() { Color = "red", Text = CALVENIA.Math.Lenght.Format((_leftDistanceFront2 - _leftDistanceFront1), LengthUnit, 2) };
                        DistanceCenter = new AdasFLRFLCHtmlContainer.DistanceValue() { Color = "red", Text = CALVENIA.Math.Lenght.Format(_minLengthBetweenTruckAndScales, LengthUnit, 0) };
                        DistanceRight = new AdasFLRFLCHtmlContainer.DistanceValue() { Color = "black", Text = CALVENIA.Math.Lenght.Format((_rightDistanceFront2 - _rightDistanceFront1), LengthUnit, 2) };
                        ArrowLeft = AdasFLRFLCHtmlContainer.ArrowType.Backward;
                        ArrowRight = AdasFLRFLCHtmlContainer.ArrowType.Backward;
                    }
                    else if (_rightDistanceFront2 - _rightDistanceFront1 - (_leftDistanceFront2 - _leftDistanceFront1) > _maxOffsetBetweenRightAndLeft)
                    {
                        AreCurrentStepValuesValid = false;
                        DistanceLeft = new AdasFLRFLCHtmlContainer.DistanceValue() { Color = "red", Text = CALVENIA.Math.Lenght.Format((_leftDistanceFront2 - _leftDistanceFront1), LengthUnit, 2) };
                        ArrowLeft = AdasFLRFLCHtmlContainer.ArrowType.Backward;
                        ArrowRight = AdasFLRFLCHtmlContainer.ArrowType.None;
                        DistanceRight = new AdasFLRFLCHtmlContainer.DistanceValue() { Color = "green", Text = CALVENIA.Math.Lenght.Format((_rightDistanceFront2 - _rightDistanceFront1), LengthUnit, 1) };
                    }
                    else if (_rightDistanceFront2 - _rightDistanceFront1 - (_leftDistanceFront2 - _leftDistanceFront1) < _maxOffsetBetweenRightAndLeft * -1.0)
                    {
                        AreCurrentStepValuesValid = false;
                        DistanceLeft = new AdasFLRFLCHtmlContainer.DistanceValue() { Color = "green", Text = CALVENIA.Math.Lenght.Format((_leftDistanceFront2 - _leftDistanceFront1), LengthUnit, 2) };
                        ArrowRight = AdasFLRFLCHtmlContainer.ArrowType.Backward;
                        ArrowLeft = AdasFLRFLCHtmlContainer.ArrowType.None;
                        DistanceRight = new AdasFLRFLCHtmlContainer.DistanceValue() { Color = "red", Text = CALVENIA.Math.Lenght.Format((_rightDistanceFront2 - _rightDistanceFront1), LengthUnit, 1) };
                    }

                    else
                    {
                        // Both moves reach the minimum and lie within 0.1 of each other, so the
                        // flag lets the MeasureDistance guard pass and the centre shows the
                        // translated OK text.
                        AreCurrentStepValuesValid = true;
                        DistanceLeft = new AdasFLRFLCHtmlContainer.DistanceValue() { Color = "green", Text = CALVENIA.Math.Lenght.Format((_leftDistanceFront2 - _leftDistanceFront1), LengthUnit, 2) };
                        DistanceCenter = new AdasFLRFLCHtmlContainer.DistanceValue() { Color = "green", Text = Global.LanguageService.Translate.DialogFormDBConnectButtonOK };
                        DistanceRight = new AdasFLRFLCHtmlContainer.DistanceValue() { Color = "green", Text = CALVENIA.Math.Lenght.Format((_rightDistanceFront2 - _rightDistanceFront1), LengthUnit, 2) };
                        ArrowRight = AdasFLRFLCHtmlContainer.ArrowType.None;
                        ArrowLeft = AdasFLRFLCHtmlContainer.ArrowType.None;
                    }
                }
                else if (double.IsNaN(_leftDistanceFront2))
                {
                    // Only one side has reported a front distance so far; the missing side shows
                    // "---" and the step stays invalid.
                    AreCurrentStepValuesValid = false;
                    DistanceLeft = new AdasFLRFLCHtmlContainer.DistanceValue() { Color = "red", Text = "---" };
                }
                else if (double.IsNaN(_rightDistanceFront2))
                {
                    AreCurrentStepValuesValid = false;
                    DistanceRight = new AdasFLRFLCHtmlContainer.DistanceValue() { Color = "red", Text = "---" };
                }
            }
        }

        private void InitMeasureToe2()
        {
            // Buttons hidden, flag cleared and the out-of-square label shown, so the second toe
            // check starts from a blank state.
            PressButtonLeftVisible = false;
            PressButtonRightVisible = false;
            AreCurrentStepValuesValid = false;
            OosLabelVisible = true;
            Scene = AdasFLRFLCHtmlContainer.SceneType.PositionVehicleScales;
            ClearAllFlashDistanceInfo();
            ClearAllFlashArrowInfo();
            DistanceCenter = new AdasFLRFLCHtmlContainer.DistanceValue() { Color = "red", Text = "" };
            if (Simulator)
            {
                // The simulator replaces the distance timer with one that moves the toes toward
                // about 2.0, starting from 2.8 on the left and 1.4 on the right.
                if (_timer != null) _timer.Dispose();
                _leftToe2 = 2.8;
                _rightToe2 = 1.4;             
                _timer = new System.Threading.Timer(SimChangeToeMeas, null, 2000, 4000);
            }
            // Repeating from MeasureDistance is stopped before new repeated distance requests
            // start for both units.
            _ec.AbortRepeat();
            _ec.RepeatRequest(new RequestModelDistance(EcSide.Unit0) { TargetValidation = false });
            _ec.RepeatRequest(new RequestModelDistance(EcSide.Unit1) { TargetValidation = false });
        }

        private void EnterMeasureToe2(RequestModelBase message)
        {
            if (message is RequestModelDistance m)
            {
                if (m.ReceivedSide == EcSide.Left)
                {
                    // In simulator mode the toe comes from the timer and the front distance is
                    // held at the minimum move.
                    if (!Simulator)
                    {
                        _leftToe2 = m.Toe;
                        _leftDistanceFront2 = m.FrontDistance;
                    }
                    else
                    {
                        _leftDistanceFront2 = _minLengthBetweenTruckAndScales;
                    }
                }
                if (m.ReceivedSide == EcSide.Right)
                {
                    if (!Simulator)
                    {
                        _rightToe2 = m.Toe;
                        _rightDistanceFront2 = m.FrontDistance;
                    }
                    else
                    {
                        _rightDistanceFront2 = _minLengthBetweenTruckAndScales;
                    }
                }

                // Recomputed from the latest toes after every reply, the same way as the first
                // out-of-square value.
                _rearAxleScalesInFrontOfTruckOOS = ((_rightToe2 - _leftToe2) / 2.0);

                // The comparison and label updates run on the UI thread through the label's
                // dispatcher, so the brushes created there belong to that thread.
                OutOfSquareLabel.Dispatcher.Invoke(() =>
                {
                    _oosDiff = _rearAxleScalesOnTruckOOS - _rearAxleScalesInFrontOfTruckOOS;

                    // A difference above 0.25 points the centre arrow left and one below -0.25
                    // points it right; e.g. first 1.0 and now 0.6 gives 0.4 and a left arrow.
                    if (_oosDiff > 0.25)
                    {
                        ArrowCenter = AdasFLRFLCHtmlContainer.CenterArrowType.Left;
                    }
                    else if (_oosDiff < -0.25)
                    {
                        ArrowCenter = AdasFLRFLCHtmlContainer.CenterArrowType.Right;
                    }
                    else
                    {
                        ArrowCenter = AdasFLRFLCHtmlContainer.CenterArrowType.None;
                    }

                    // Bands on the absolute difference: below 0.25 is valid, green and OK; 0.25 up
                    // to 1.0 is orange; 1.0 or more is red, e.g. 0.4 shows orange.
                    _oosDiff = System.Math.Abs(_oosDiff);
                    if (_oosDiff < 1.0 && _oosDiff >= 0.25)
                    {
                        AreCurrentStepValuesValid = false;
                        OosLabelForeground = new SolidColorBrush(Colors.DarkOrange);
                        DistanceCenter = new AdasFLRFLCHtmlContainer.DistanceValue() { Color = "red", Text = "" };
                    }
                    else if (_oosDiff < 0.25)
                    {
                        AreCurrentStepValuesValid = true;
                        OosLabelForeground = new SolidColorBrush(Colors.LightGreen);
                        DistanceCenter = new AdasFLRFLCHtmlContainer.DistanceValue() { Color = "green", Text = Global.LanguageService.Translate.DialogFormDBConnectButtonOK };
                    }
                    else
                    {
                        AreCurrentStepValuesValid = false;
                        OosLabelForeground = new SolidColorBrush(Colors.Red);
                        DistanceCenter = new AdasFLRFLCHtmlContainer.DistanceValue() { Color = "red", Text = "" };
                    }

                    // A missing toe overrides the bands with red and "---"; otherwise the label
                    // shows the difference to one decimal.
                    if (double.IsNaN(_leftToe2) || double.IsNaN(_rightToe2))
                    {
                        AreCurrentStepValuesValid = false;
                        OosLabelForeground = new SolidColorBrush(Colors.Red);
                        OosLabelContent = "---";
                    }
                    else
                    {
                        OosLabelContent = _oosDiff.ToString("f1");
                    }
                });
            }
        }

        private void MeasureToe2OnButton(ButtonMessageModel message)
        {
            // The button accepts a difference below 0.5, wider than the 0.25 that turns the label
            // green, and ignores presses while no difference has been computed.
            if (!double.IsNaN(_oosDiff) && _oosDiff < 0.5)
            {
                OosLabelVisible = false;
                PressButtonLeftVisible = false;
                // The scale moves are added to the wheel front distances, so the stand step
                // subtracts its readings from the shifted values; e.g. a wheel distance of 6.0 and
                // a 4.2 move give 10.2.
                _leftFrontscaleDistanceDeltaMoved = _leftDistanceFront2 - _leftDistanceFront1;
                _rightFrontscaleDistanceDeltaMoved = _rightDistanceFront2 - _rightDistanceFront1;
                _leftFrontDistance += _leftFrontscaleDistanceDeltaMoved;
                _rightFrontDistance += _rightFrontscaleDistanceDeltaMoved;
                // Repeated requests are stopped before leaving, as the stand steps use single
                // requests.
                _ec.AbortRepeat();
                _stateMachine.Fire(Trigger.NextStep);
            }
        }

        private void InitADASSetup()
        {
            // Blanks arrows and labels left from earlier steps and shows the stand positioning
            // scene.
            IsHtmlContainerActive = true;
            PressButtonLeftVisible = false;
            PressButtonRightVisible = false;
            ClearAllFlashDistanceInfo();
            ClearAllFlashArrowInfo();
            Scene = AdasFLRFLCHtmlContainer.SceneType.PositionRadarStand;
        }

        private void ADASSetupOnButton(ButtonMessageModel message)
        {
            IsHtmlContainerActive = true;
            AreCurrentStepValuesValid = false;

            // The simulator seeds wheel and measured front distances and both offsets, then a
            // timer moves them every 3 s after 1 s toward the values the stand step accepts.
            if (Simulator)
            {
                if (_timer != null) _timer.Dispose();
                _leftFrontDistance = 6.0;
                _rightFrontDistance = 6.1;
                _measuredLeftFrontDistance = 3.2;
                _measuredRightFrontDistance = 2.9;
                _offsetLeft = 60.0;
                _offsetRight = -40.0;
                _timer = new System.Threading.Timer(SimChangeDistAndOffsetMeas, null, 1000, 3000);
            }
            _stateMachine.Fire(Trigger.NextStep);
        }

        private void InitADASMeasureDistance()
        {
            // Single offset-distance requests to both units; EnterADASMeasureDistance asks again
            // after each reply, so readings keep coming while the state lasts.
            _ec.Request(new RequestModelOffsetDistance(EcSide.Unit0) { TargetValidation = false });
            _ec.Request(new RequestModelOffsetDistance(EcSide.Unit1) { TargetValidation = false });
        }

        private void EnterADASMeasureDistance(RequestModelBase message)
        {
            if (message is RequestModelOffsetDistance m)
            {
                if (m.ReceivedSide == EcSide.Left)
                {
                    // The toe is shifted by the centre line, subtracted on the left and added on
                    // the right.
                    _leftToe = m.Toe - Global.CenterLine;
                    if (!Simulator)
                    {
                        _measuredLeftFrontDistance = m.FrontDistance;
                        _offsetLeft = m.Offset;
                    }
                }
                else if (m.ReceivedSide == EcSide.Right)
                {
                    _rightToe = m.Toe + Global.CenterLine;
                    if (!Simulator)
                    {
                        _measuredRightFrontDistance = m.FrontDistance;
                        _offsetRight = m.Offset;
                    }
                }

                // With no model selected, the target and tolerance both stay 0.
                double lengthTolerance = 0, distanceWanted = 0;
                if (SelectedVehicleModelData != null)
                {
                    // convert mm to m
                    lengthTolerance = SelectedVehicleModelData.DistanceToleranceMm / 1000.0;
                    distanceWanted = SelectedVehicleModelData.DistanceMm / 1000.0;
                }

                // Remaining distance is the target minus the stand distance, where the stand
                // distance is the wheel front distance less the head's reading; e.g. target 3.0,
                // wheel 6.0 and reading 3.2 give 3.0 - 2.8 = 0.2, above a 0.05 tolerance, so a
                // backward arrow.
                double distanceLeft = distanceWanted - (_leftFrontDistance - _measuredLeftFrontDistance);

                if (distanceLeft > lengthTolerance)
                {
                    ArrowLeft = AdasFLRFLCHtmlContainer.ArrowType.Backward;
                }
                else if (distanceLeft < lengthTolerance * -1.0)
                {
                    ArrowLeft = AdasFLRFLCHtmlContainer.ArrowType.Forward;
                }
                else
                {
                    ArrowLeft = AdasFLRFLCHtmlContainer.ArrowType.None;
                }

                // The test is strictly less than the tolerance, so with no model, where the
                // tolerance is 0, neither side turns green; a NaN distance shows "---" in red.
                bool isLeftWithinLengthTolerance = System.Math.Abs(distanceLeft) < lengthTolerance;
                string color = isLeftWithinLengthTolerance ? "green" : "red";
                DistanceLeft = new AdasFLRFLCHtmlContainer.DistanceValue() { Color = color, Text = double.IsNaN(distanceLeft) ? "---" : distanceLeft.ToString("f2") };

                double distanceRight = distanceWanted - (_rightFrontDistance - _measuredRightFrontDistance);
                if (distanceRight > lengthTolerance)
                {
                    ArrowRight = AdasFLRFLCHtmlContainer.ArrowType.Backward;
                }
                else if (distanceRight < lengthTolerance * -1.0)
                {
                    ArrowRight = AdasFLRFLCHtmlContainer.ArrowType.Forward;
                }
                else
                {
                    ArrowRight = AdasFLRFLCHtmlContainer.ArrowType.None;
                }

                bool isRightWithinTolerance = System.Math.Abs(distanceRight) < lengthTolerance;
                color = isRightWithinTolerance ? "green" : "red";
                DistanceRight = new AdasFLRFLCHtmlContainer.DistanceValue() { Color = color, Text = double.IsNaN(distanceRight) ? "---" : distanceRight.ToString("f2") };

                // Valid only when both sides are within tolerance; the centre offset check below
                // can still clear it.
                AreCurrentStepValuesValid = isLeftWithinLengthTolerance && isRightWithinTolerance;

                // The centre check waits until both offsets are known and needs more than one
                // stored offset per side in Global, of which only the first is used.
                if (!double.IsNaN(_offsetLeft) && !double.IsNaN(_offsetRight))
                {
                    if (Global.LeftOffset.Count > 1 && Global.RightOffset.Count > 1)
                    {
                        double offsetSensor = 0;
                        // Current combined offset is the negated left minus the right, and the
                        // stored first offsets are combined the same way.
                        double offsetNow = (-1.0 * _offsetLeft) - _offsetRight;
                        double OffsetIfNotTurned = (-1.0 * Global.LeftOffset[0]) - Global.RightOffset[0];

                        // With scales on the vehicle a fixed 190.0 is subtracted; otherwise the
                        // stored combination, corrected by the centre line times minus the sum of
                        // the measured and wheel right front distances, is subtracted.
                        if (_orderDetail.UseScalesOnVehicle)
                        {
                            offsetSensor = offsetNow - 190.0;
                        }
                        else
                        {
                            offsetSensor = offsetNow - (OffsetIfNotTurned - (DbHandler.Instance.GetCenterLine(DbHandler.Instance.PluginHost.DataLayer.CurrentFrameNumber)
                                                                                            * (-1.0 * _measuredRightFrontDistance - _rightFrontDistance)));
                        }

                        int maxOffsetDiff = 24;

                        // Half the sensor offset is compared with 24: above points the centre
                        // arrow right and below -24 points it left; e.g. an offset of 60 gives 30,
                        // a right arrow and an invalid step.
                        if (offsetSensor / 2.0 > maxOffsetDiff)
                        {
                            ArrowCenter = AdasFLRFLCHtmlContainer.CenterArrowType.Right;
                        }
                        else if (offsetSensor / 2.0 < -maxOffsetDiff)
                        {
                            ArrowCenter = AdasFLRFLCHtmlContainer.CenterArrowType.Left;
                        }
                        else
                        {
                            ArrowCenter = AdasFLRFLCHtmlContainer.CenterArrowType.None;
                        }

                        bool isCenterWithinOffsetTolerance = System.Math.Abs(offsetSensor) / 2.0 < maxOffsetDiff;
                        color = isCenterWithinOffsetTolerance ? "green" : "red";

                        if (isCenterWithinOffsetTolerance == false)
                        {
                            AreCurrentStepValuesValid = false;
                        }

                        // The centre label shows half the offset divided by 10 with no decimals;
                        // e.g. 60 shows "3".
                        DistanceCenter = new AdasFLRFLCHtmlContainer.DistanceValue() { Color = color, Text = ((offsetSensor / 2.0) / 10.0).ToString("f0") };
                    }
                    else
                    {
                        // Fewer than two stored offsets on a side shows the heads-not-aligned
                        // dialog on the UI thread; a false result aborts to the main menu.
                        this.Dispatcher.Invoke(() =>
                        {
                            HeadsNotAligned HeadsNotAligned = new HeadsNotAligned();
                            HeadsNotAligned.LeftHead();
                            if (HeadsNotAligned.ShowDialog() == false)
                            {
                                Abort();
                            }
                        });
                    }
                }

                // Sends a new single request using the reply's WantedSide, keeping a reading in
                // flight for as long as the state lasts.
                _ec.Request(new RequestModelOffsetDistance(m.WantedSide) { TargetValidation = false });
            }
        }

        private void ADASMeasureDistanceOnButton(ButtonMessageModel message)
        {
            // A valid step powers off both units and moves to the level check; otherwise both
            // units are asked again, so a press also refreshes the readings.
            if (AreCurrentStepValuesValid)
            {
                _ec.Request(new RequestModelPowerOff(EcSide.Both));
                _stateMachine.Fire(Trigger.NextStep);
            }
            // abort repeat not needed because all requests were one time requests
            else
            {
                _ec.Request(new RequestModelOffsetDistance(EcSide.Unit0) { TargetValidation = false });
                _ec.Request(new RequestModelOffsetDistance(EcSide.Unit1) { TargetValidation = false });
            }
        }

        private void InitADASControlLevel()
        {
            // Blanks arrows and labels and shows the level scene before the rotation step.
            ClearAllFlashDistanceInfo();
            ClearAllFlashArrowInfo();
            PressButtonLeftVisible = false;
            PressButtonRightVisible = false;
            Scene = AdasFLRFLCHtmlContainer.SceneType.Level;
        }

        private void ADASControlLevelOnButton(ButtonMessageModel message)
        {
            // The rotation scene is set before NextStep, since InitADASMeasureRotation only starts
            // requests.
            IsHtmlContainerActive = true;
            AreCurrentStepValuesValid = false;
            Scene = AdasFLRFLCHtmlContainer.SceneType.Rotation;
            _stateMachine.Fire(Trigger.NextStep);
        }

        private void InitADASMeasureRotation()
        {
            // Repeated toe requests on both units; ADASMeasureRotationOnButton stops them once the
            // rotation is approved.
            _ec.RepeatRequest(new RequestModelToe(EcSide.Unit0) { TargetValidation = false });
            _ec.RepeatRequest(new RequestModelToe(EcSide.Unit1) { TargetValidation = false });
        }

        private void EnterADASMeasureRotation(RequestModelBase message)
        {
            if (message is RequestModelToe m)
            {
                if (m.ReceivedSide == EcSide.Left)
                {
                    _leftToe = m.Toe;
                }
                else if (m.ReceivedSide == EcSide.Right)
                {
                    _rightToe = m.Toe;
                }

                if (!double.IsNaN(_leftToe) && !double.IsNaN(_rightToe))
                {
                    // Rotation is half the right-minus-left toe less the thrust line's difference
                    // from the centre line; divided by 1000 it is taken as radians and passes
                    // within 0.5 degree, e.g. toes 1.0 and 5.0 with equal lines give 2.0, 0.002
                    // rad, about 0.11 degree, approved.
                    double rotation = (_rightToe - _leftToe) / 2.0;
                    rotation -= (_thrustLine - DbHandler.Instance.GetCenterLine(DbHandler.Instance.PluginHost.DataLayer.CurrentFrameNumber));

                    Rotation = new AdasFLRFLCHtmlContainer.RotationValue() { Approved = !(System.Math.Abs(Angle.RadiansToDegrees(rotation / 1000.0)) > 0.5), Value = Angle.RadiansToDegrees(rotation / 1000.0) };
                }
                else
                {
                    // While a side is missing, the value is NaN and not approved.
                    Rotation = new AdasFLRFLCHtmlContainer.RotationValue() { Approved = false, Value = double.NaN };
                }
                AreCurrentStepValuesValid = Rotation.Approved;
            }
        }

        private void ADASMeasureRotationOnButton(ButtonMessageModel message)
        {
            // Only an approved rotation stops repetition, powers off the units, switches to the
            // height scene and finishes.
            if (AreCurrentStepValuesValid)
            {
                _ec.AbortRepeat();
                _ec.Request(new RequestModelPowerOff(EcSide.Both));
                Scene = AdasFLRFLCHtmlContainer.SceneType.Height;
                _stateMachine.Fire(Trigger.NextStep);
            }
        }

        private void InitADASMeasurementCompleted()
        {
            // Without a model the target height shows "??"; with one, its height in mm without a
            // tolerance part.
            string height = "??";
            if (SelectedVehicleModelData != null)
            {
                height = ToDistanceText(SelectedVehicleModelData.HeightMm, 0);
            }
            PressButtonLeftVisible = false;
            PressButtonRightVisible = false;
            // FLC shows the model height with measuring from the pattern; FLR shows
            // BoardToFloorDistance in mm with measuring from the edge, e.g. 250mm.
            HeightValue = IsFlc ? new AdasFLRFLCHtmlContainer.HeightValueType { Color = "yellow", TargetPosition = "high", Text = height, MeasuringPosition = "frompattern" } : new AdasFLRFLCHtmlContainer.HeightValueType { Color = "yellow", TargetPosition = "radar", Text = string.Format("{0}mm", BoardToFloorDistance), MeasuringPosition = "fromedge" };
            AreCurrentStepValuesValid = false;
            // The final step clears the flag and hides the Next tile, leaving no further step.
            ShowNextTile = false;
        }


        #endregion StateMachine Actions

        // --------------Methods
        public void Activate()
        {
            // Entry point when the menu opens: the order detail must be loaded before
            // InitAnimateFiles and InitValues read it, and InitValues ends by firing Init into
            // VehicleChoice.
            Global.HelpSystemService.SetBookmark(ItrackIIBookMark.FLR_FLC);
            _orderDetail = DbHandler.Instance.CurrentOrderDetail;
            InitAnimateFiles();
            InitValues();
            // With scales on the vehicle, the left button and label that InitAnimateFiles has just
            // shown are hidden again and the label text is cleared.
            if (_orderDetail.UseScalesOnVehicle)
            {
                OosLabelContent = "";
                OosLabelVisible = false;
                PressButtonLeftVisible = false;
                PressButtonRightVisible = false;
            }

            // Set x axle and first measured axle
            DbHandler.Instance.PluginHost.DataLayer.SetFrameAndAxle(1, 1);
            // The wheel is first read with the second argument true; if it has a toe runout above
            // DbHandler.NoValue the argument stays true, otherwise it becomes false, and the axle
            // and both wheels are read again with that value.
            bool isright = true;
            Wheel wleft = DbHandler.Instance.GetCurrentWheel(false, isright);
            if (wleft != null && wleft.ToeRunout > DbHandler.NoValue)
            {
                isright = true;
            }
            else
            {
                isright = false;
            }

            Axle measuredAxle = DbHandler.Instance.GetCurrentAxle(isright);
            Wheel wright = DbHandler.Instance.GetCurrentWheel(true, isright);
            wleft = DbHandler.Instance.GetCurrentWheel(false, isright);
            // These front distances are the base that MeasureToe2OnButton shifts and the stand
            // step measures from.
            _leftFrontDistance = wleft.FrontDistance;
            _rightFrontDistance = wright.FrontDistance;

            // Bus vehicles get the bus view; every other type is shown as a truck.
            switch (DbHandler.Instance.GetVehicleType())
            {
                case (int)VehicleTypes.Bus:
                    Vehicle = AdasFLRFLCHtmlContainer.VehicleType.Bus;
                    IsTruck = false;
                    IsBus = !IsTruck;
                    break;
                default:
                    Vehicle = AdasFLRFLCHtmlContainer.VehicleType.Truck;
                    IsBus = false;
                    IsTruck = !IsBus;
                    break;
            }

            // Clearing the height text runs the FloorToRadarDistance setter, whose failed parse
            // also clears the step flag.
            BoardToFloorDistance = 0;
            FloorToRadarDistance = string.Empty;
            AreCurrentStepValuesValid = false;
        }

        #region Private Methods

        private void InitAnimateFiles()
        {
            // The left button and the out-of-square label are shown only for orders with scales on
            // the vehicle.
            if (_orderDetail.UseScalesOnVehicle)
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
        /// Initializes the values.
        /// </summary>
        private void InitValues()
        {
            // A new EventControl is made on each activation with both events subscribed; scale use
            // and reversal come from the order.
            _ec = new EventControl();
            _ec.OnRequest += Ec_OnRequest;
            _ec.OnButton += Ec_OnButton;
            _ec.UseSmallScales = _orderDetail.UseScalesOnVehicle;
            _ec.ScalesIsReversed = _orderDetail.ScalesIsReverse;
            // The thrust line defaults to 0 and is replaced by the first matching axle's
            // out-of-square below; the rotation step subtracts it.
            _thrustLine = 0.0;

            // Axles come from the first criteria frame, so at least one frame must exist.
            List<FrameCriteria> criteria = DbHandler.Instance.GetCriteriaFrames();
            IEnumerable<Axle> axles = DbHandler.Instance.GetAxles(false, criteria[0].FrameNumber);
            if (axles != null)
            {
                // Picks the lowest-numbered axle that is driven, a tag axle or a tridem.
                Axle Axel = axles.Where(x => (x.Driven) | (x.AxleType == (int)AxleTypes.TagAxle) || x.AxleType == (int)AxleTypes.Tridem).OrderBy(x => x.AxleNumber).FirstOrDefault();
                if (Axel != null)
                {
                    _thrustLine = Axel.OutOfSquare;
                }
            }

            // Measurement fields are reset, toes to 0 and distances and out-of-square values to
            // NaN, so readings from an earlier run do not pass the checks.
            _rearAxleScalesOnTruckOOS = double.NaN;
            _rearAxleScalesInFrontOfTruckOOS = double.NaN;
            _leftToe1 = 0.0;
            _leftDistanceRear1 = double.NaN;
            _leftDistanceFront1 = double.NaN;
            _rightToe1 = 0.0;
            _rightDistanceRear1 = double.NaN;
            _rightDistanceFront1 = double.NaN;
            _leftToe2 = 0.0;
            _leftDistanceRear2 = double.NaN;
            _leftDistanceFront2 = double.NaN;
            _rightToe2 = 0.0;
            _rightDistanceRear2 = double.NaN;
            _rightDistanceFront2 = double.NaN;
            _oosDiff = double.NaN;

            // Init local values
            IsHtmlContainerActive = false;
            // Vehicle models are reloaded and the selection set to null, which leaves the flag and
            // distance text untouched because the setter only acts on a model.
            ObservableVehicleModelData = new ObservableCollection<VehicleModelDataEntry>(VehicleModelDataHandler.GetVehicleModelDataList());
            SelectedVehicleModelData = null;

            Scene = AdasFLRFLCHtmlContainer.SceneType.None;

            ShowNextTile = true;
            ClearAllFlashDistanceInfo();
            ClearAllFlashArrowInfo();

            // Fired last, after every field is set; Init is permitted only from Idle, so in any
            // other state it is just logged.
            _stateMachine.Fire(Trigger.Init);
        }

        // ----------------- this is for ADAS -------------------
        #region EventControl
        private void Ec_OnRequest(object sender, RequestModelBase e)
        {
            try
            {
                // Each reply becomes a Message trigger carrying it; an exception from a state
                // handler is written to the trace and that reply is dropped.
                _stateMachine.Fire(_requestTrigger, e);
            }
            catch (System.Exception exception)
            {
                Trace.WriteLine("Something Went wrong in Ec_OnRequest: " + exception.Message);
            }
        }

        private void Ec_OnButton(object sender, ButtonMessageModel e)
        {
            try
            {
                // Each button press becomes a ButtonMessage trigger; exceptions are traced and the
                // press is dropped.
                _stateMachine.Fire(_buttonTrigger, e);
            }
            catch (System.Exception exception)
            {
                Trace.WriteLine("Something Went wrong in Ec_OnButton: " + exception.Message);
            }
        }
        #endregion
        #region SimulatorMethods

        private void SimChangeDistanceMeas(object state)
        {
            // Each tick raises the right front distance by 0.5 while below 7.0 and the left while
            // below 6.0, then sleeps 4 s on the timer thread; e.g. from 4.0 the right takes six
            // ticks.
            if (_rightDistanceFront2 < (_minLengthBetweenTruckAndScales + 3.0))
                _rightDistanceFront2 += 0.5;
            if (_leftDistanceFront2 < (_minLengthBetweenTruckAndScales + 2.0))
                _leftDistanceFront2 += 0.5;
            System.Threading.Thread.Sleep(4000);
        }

        private void SimChangeToeMeas(object state)
        {
                // Each tick raises the right toe and lowers the left by 0.2 until each has reached
                // about 2.0, then sleeps 4 s.
                if (_rightToe2 < 2.0)
                    _rightToe2 += 0.2;
                if (_leftToe2 > 2.0)
                    _leftToe2 -= 0.2;
                System.Threading.Thread.Sleep(4000);

         }

        private void SimChangeDistAndOffsetMeas(object state)
        {
            // Each measured front distance steps by 0.03 until the stand distance, wheel minus
            // reading, is within 0.07 of 3.005, then is set exactly; e.g. wheel 6.0 and reading
            // 3.2 give 2.8, 0.205 short, so the reading drops to 3.17.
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

            // Computes the sensor offset as EnterADASMeasureDistance does, from the offsets before
            // this tick's change.
            double offsetSensor = 0;
            double offsetNow = (-1.0 * _offsetLeft) - _offsetRight;
            double OffsetIfNotTurned = (-1.0 * Global.LeftOffset[0]) - Global.RightOffset[0];

            if (_orderDetail.UseScalesOnVehicle)
            {
                offsetSensor = offsetNow - 190.0;
            }
            else
            {
                offsetSensor = offsetNow - (OffsetIfNotTurned - (DbHandler.Instance.GetCenterLine(DbHandler.Instance.PluginHost.DataLayer.CurrentFrameNumber)
                                                                                            * (-1.0 * _measuredRightFrontDistance - _rightFrontDistance)));
            }

            // Each offset moves 10 toward its stored first offset; once both are less than 20
            // above it, half the sensor offset is added to each.
            if (_offsetLeft > Global.LeftOffset[0])
                _offsetLeft -= 10.0;
            else if (_offsetLeft < Global.LeftOffset[0])
                _offsetLeft += 10.0;

            if (_offsetRight > Global.RightOffset[0])
                _offsetRight -= 10.0;
            else if (_offsetRight < Global.RightOffset[0])
                _offsetRight += 10.0;

            if ((_offsetRight - Global.RightOffset[0] < 20.0) && (_offsetLeft - Global.LeftOffset[0] < 20.0))
            {
                _offsetRight += offsetSensor / 2.0;
                _offsetLeft += offsetSensor / 2.0;
            }

            System.Threading.Thread.Sleep(4000);
        }
        #endregion

        private void ClearAllFlashArrowInfo()
        {
            // Resets all three arrows to None.
            ArrowLeft = AdasFLRFLCHtmlContainer.ArrowType.None;
            ArrowRight = AdasFLRFLCHtmlContainer.ArrowType.None;
            ArrowCenter = AdasFLRFLCHtmlContainer.CenterArrowType.None;
        }

        private void ClearAllFlashDistanceInfo()
        {
            // Resets all three distance labels to empty black text.
            DistanceLeft = new AdasFLRFLCHtmlContainer.DistanceValue() { Color = "black", Text = "" };
            DistanceRight = new AdasFLRFLCHtmlContainer.DistanceValue() { Color = "black", Text = "" };
            DistanceCenter = new AdasFLRFLCHtmlContainer.DistanceValue() { Color = "black", Text = "" };
        }

        private static string ToDistanceText(int distance, int tolerance, string unit = "mm")
        {
            // A zero tolerance drops the ± part; e.g. 1200 and 0 give "1200 mm".
            string semiAuto = tolerance == 0 ? string.Empty : string.Format(" ± {0}", tolerance);
            return string.Format("{0}{1} {2}", distance, semiAuto, unit);
        }
        #endregion Private Methods

        #region GUI
        private void BackTile_Click(object sender, EventArgs e)
        {
            // Back leaves for the main menu from any step.
            Abort();
        }

        private void NextTile_Click(object sender, EventArgs e)
        {
            // Next is handed to EventControl's SimulateButtonPressed instead of firing a trigger
            // directly.
            _ec.SimulateButtonPressed(0, 0);
        }
        private void Abort()
        {
            // Disposes the simulator timer and opens the main menu; resetting the machine and
            // EventControl is left to UserControl_IsVisibleChanged.
            if (Simulator)
            {
                if (_timer != null) _timer.Dispose();
            }
            MenuBase.ActivateMenu(MenuBase.MenuEnum.Main);
        }
        #endregion GUI

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only hiding acts: events are unsubscribed before EventControl is disposed, then Idle
            // resets the machine and InitIdle clears the labels.
            if (!((bool)e.NewValue))
            {
                // Clean up resources
                _ec.OnRequest -= Ec_OnRequest;
                _ec.OnButton -= Ec_OnButton;
                _ec.Dispose();
                _stateMachine.Fire(Trigger.Idle);
            }
        }
        #endregion Methods
    }
}
