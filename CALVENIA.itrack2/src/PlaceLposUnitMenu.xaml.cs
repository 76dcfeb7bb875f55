/*
 * Guides an operator through placing measuring units and a radar stand in front of a vehicle,
 * using a Stateless state machine whose triggers come from an EventControl's request and button
 * events. Activate reads the current order and the vehicle data, builds a new EventControl in
 * InitValues and fires Init. From then on, each state's entry method starts measurement requests,
 * and its internal transitions evaluate incoming readings and button presses. Readings are held in
 * NaN-initialised fields that later steps compare with earlier ones, and results go to bound
 * properties (scene, arrows, distances, labels) shown by the HTML container. Hiding the control
 * detaches and disposes the EventControl and returns the machine to Idle.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Media;
using CALVENIA.CamAligner.VehicleModelData;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Math;
using CALVENIA.WPFUtilities;
using System.Diagnostics;
using CALVENIA.itrack2.ResourcePlayers;
using System.Windows;
using CALVENIA.HomeBase.cs;
using CALVENIA.itrack2.MeasureControl;
using CALVENIA.itrack2.MeasureControl.RequestModels;
using CALVENIA.itrack2.Interfaces;
using CALVENIA.itrack2.Persistance;
using Stateless;
using CALVENIA.itrack2.dialogs;

namespace CALVENIA.itrack2
{
    /// <summary>
    /// Interaction logic for PlaceLposUnitMenu.xaml
    /// </summary>
    public partial class PlaceLposUnitMenu : UserControl, Interfaces.IView, INotifyPropertyChanged
    {
        /// <summary>
        /// Workflow steps. SetupStateMachine gives every state a Trigger.Idle exit (Idle re-enters
        /// itself), and the order of the measuring steps is fixed by the NextStep and button
        /// transitions configured there.
        /// </summary>
        internal enum States
        {
            Idle,
            VehicleChoice,
            MeasureToe1,
            MeasureDistance,
            MeasureToe2,
            ADASSetup,
            ADASMeasureDistance, //ADAS - Shift left/right to balance the target on both cameras
            ADASMeasureRotation, //ADAS - Pitch D to balance the target on both cameras
            ADASMeasurementCompleted,
            ADASControlLevel, //ADAS - Control the instrument self-leveling is ok
        }

        /// <summary>
        /// Message and ButtonMessage carry a RequestModelBase or ButtonMessageModel parameter,
        /// bound in SetupStateMachine. Handlers fire NextStep themselves once a step's checks pass.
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
        /// Out-of-square value of the first driven, pusher or lift axle found in InitValues, or 0
        /// if none. EnterADASMeasureRotation subtracts it, less the frame centre line, from the
        /// rotation result.
        /// </summary>
        private double _thrustLine;
        /// <summary>
        /// Current order, read in Activate. Its UseScalesOnVehicle flag chooses the route out of
        /// VehicleChoice and the offset formula, so it must be set before InitAnimateFiles and
        /// InitValues run.
        /// </summary>
        private OrderDetail _orderDetail;

        // left side toe
        private double _leftToe1;
        // right side toe
        private double _rightToe1;

        /// <summary>
        /// Minimum amount each front distance must grow between the first toe step and the distance
        /// step. It is also the start value for simulated front distances.
        /// </summary>
        const double _minLengthBetweenTruckAndScales = 4;

        /// <summary>
        /// Largest allowed difference between how far the right and left sides moved in
        /// MeasureDistance. For example, right 4.5 and left 4.3 differ by 0.2 and fail.
        /// </summary>
        const double _maxOffsetBetweenRightAndLeft = 0.1;

        /// <summary>
        /// Largest allowed gap between left and right front distances in MeasureToe1 before the
        /// heads-not-aligned dialog is shown.
        /// </summary>
        const double _distanceTolerance = 1;

        /// <summary>
        /// Communication object for the measuring units. It is replaced on every Activate and
        /// disposed when the control becomes hidden.
        /// </summary>
        private EventControl _ec;

        /// <summary>
        /// With queued firing mode, a Fire call made inside an entry action or internal transition
        /// runs after the current transition finishes, not nested within it.
        /// </summary>
        private StateMachine<States, Trigger> _stateMachine;
        /// <summary>
        /// Parameterised triggers for Trigger.Message and Trigger.ButtonMessage. Ec_OnRequest and
        /// Ec_OnButton fire these so that handlers receive the typed model.
        /// </summary>
        private StateMachine<States, Trigger>.TriggerWithParameters<RequestModelBase> _requestTrigger;
        private StateMachine<States, Trigger>.TriggerWithParameters<ButtonMessageModel> _buttonTrigger;

        #region fields used for WPF-databinding

        /// <summary>
        /// Backing fields for the bound properties below. Each setter raises PropertyChanged so the
        /// XAML bindings and the HTML container refresh.
        /// </summary>
        private bool _oosLabelVisible;
        private string _oosLabelContent;
        private SolidColorBrush _oosLabelForeground;

        private AdasTorronixHtmlContainer.SceneType _scene;
        private AdasTorronixHtmlContainer.DistanceValue _DistanceLeft;
        private AdasTorronixHtmlContainer.DistanceValue _DistanceRight;
        private AdasTorronixHtmlContainer.DistanceValue _DistanceCenter;
        private AdasTorronixHtmlContainer.ArrowType _ArrowLeft;
        private AdasTorronixHtmlContainer.ArrowType _ArrowRight;
        private AdasTorronixHtmlContainer.CenterArrowType _ArrowCenter;
        private AdasTorronixHtmlContainer.RotationValue _Rotation;
        private AdasTorronixHtmlContainer.VehicleType _Vehicle;
        private AdasTorronixHtmlContainer.HeightValueType _HeightValue;
        /// <summary>
        /// True while the HTML scene view is shown. Its inverse is exposed as
        /// IsHtmlContainerInActive.
        /// </summary>
        private bool _isHtmlContainerActive;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the name when called from a setter. A blank name is ignored
        /// rather than raised as an all-properties change.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

            }
        }

        /// <summary>
        /// Dynamic translation object; text keys such as DialogFormDBConnectButtonOK are looked up
        /// as member names at run time.
        /// </summary>
        public dynamic Translate => Global.LanguageService.Translate;

        /// <summary>
        /// True when the first communication head reports simulation; a null head gives false. In
        /// simulation some readings are replaced by timer-driven values.
        /// </summary>
        public bool Simulator => Global.CommunicationHead[0]?.Simulator ?? false;


        public bool PressButtonLeftVisible
        {
            get => _PressButtonLeftVisible;
            set
            {
                _PressButtonLeftVisible = value;
                OnPropertyChanged(nameof(PressButtonLeftVisible));
            }
        }
        private bool _PressButtonLeftVisible = false;
        public bool PressButtonRightVisible
        {
            get => _PressButtonRightVisible;
            set
            {
                _PressButtonRightVisible = value;
                OnPropertyChanged(nameof(PressButtonRightVisible));
            }
        }
        private bool _PressButtonRightVisible = false;

        public bool OosLabelVisible
        {
            get => _oosLabelVisible;
            set
            {
                _oosLabelVisible = value;
                OnPropertyChanged(nameof(OosLabelVisible));
            }
        }

        public string OosLabelContent
        {
            get => _oosLabelContent;
            set
            {
                _oosLabelContent = value;
                OnPropertyChanged(nameof(OosLabelContent));
            }
        }

        public SolidColorBrush OosLabelForeground
        {
            get => _oosLabelForeground;
            set
            {
                _oosLabelForeground = value;
                OnPropertyChanged(nameof(OosLabelForeground));
            }
        }

        public AdasTorronixHtmlContainer.SceneType Scene
        {
            get => _scene;
            set
            {
                _scene = value;
                OnPropertyChanged(nameof(Scene));
            }
        }

        public AdasTorronixHtmlContainer.DistanceValue DistanceLeft
        {
            get => _DistanceLeft;
            set
            {
                _DistanceLeft = value;
                OnPropertyChanged(nameof(DistanceLeft));
            }
        }

        public AdasTorronixHtmlContainer.DistanceValue DistanceRight
        {
            get => _DistanceRight;
            set
            {
                _DistanceRight = value;
                OnPropertyChanged(nameof(DistanceRight));
            }
        }

        public AdasTorronixHtmlContainer.DistanceValue DistanceCenter
        {
            get => _DistanceCenter;
            set
            {
                _DistanceCenter = value;
                OnPropertyChanged(nameof(DistanceCenter));
            }
        }

        public AdasTorronixHtmlContainer.ArrowType ArrowLeft
        {
            get => _ArrowLeft;
            set
            {
                _ArrowLeft = value;
                OnPropertyChanged(nameof(ArrowLeft));
            }
        }

        public AdasTorronixHtmlContainer.ArrowType ArrowRight
        {
            get => _ArrowRight;
            set
            {
                _ArrowRight = value;
                OnPropertyChanged(nameof(ArrowRight));
            }
        }

        public AdasTorronixHtmlContainer.CenterArrowType ArrowCenter
        {
            get => _ArrowCenter;
            set
            {
                _ArrowCenter = value;
                OnPropertyChanged(nameof(ArrowCenter));
            }
        }

        public AdasTorronixHtmlContainer.RotationValue Rotation
        {
            get => _Rotation;
            set
            {
                _Rotation = value;
                OnPropertyChanged(nameof(Rotation));
            }
        }

        public AdasTorronixHtmlContainer.VehicleType Vehicle
        {
            get => _Vehicle;
            set
            {
                _Vehicle = value;
                OnPropertyChanged(nameof(Vehicle));
            }
        }

        public AdasTorronixHtmlContainer.HeightValueType HeightValue
        {
            get => _HeightValue;
            set
            {
                _HeightValue = value;
                OnPropertyChanged(nameof(HeightValue));
            }
        }

        private bool _areCurrentStepValuesValid = false;

        /// <summary>
        /// Gate for leaving the current step. The MeasureDistance button transition uses it as a
        /// guard, and the ADAS button handlers check it before firing NextStep. Each step's reading
        /// handler recomputes it.
        /// </summary>
        public bool AreCurrentStepValuesValid
        {
            get => _areCurrentStepValuesValid;
            set
            {
                _areCurrentStepValuesValid = value;
                OnPropertyChanged(nameof(AreCurrentStepValuesValid));
            }
        }

        private bool _showNextTile = true;

        /// <summary>
        /// Visibility of the Next tile. InitADASMeasurementCompleted turns it off and InitValues
        /// turns it back on.
        /// </summary>
        public bool ShowNextTile
        {
            get => _showNextTile;
            set
            {
                _showNextTile = value;
                OnPropertyChanged(nameof(ShowNextTile));
            }
        }

        /// <summary>
        /// Raises change notifications for both this property and IsHtmlContainerInActive, because
        /// the latter is computed and has no setter of its own.
        /// </summary>
        public bool IsHtmlContainerActive
        {
            get => _isHtmlContainerActive;
            set
            {
                _isHtmlContainerActive = value;
                OnPropertyChanged(nameof(IsHtmlContainerActive));
                OnPropertyChanged(nameof(IsHtmlContainerInActive));
            }
        }

        public bool IsHtmlContainerInActive => !_isHtmlContainerActive;

        /// <summary>
        /// Vehicle model list, reloaded into a new collection in InitValues on each activation. The
        /// property itself raises no change notification.
        /// </summary>
        public ObservableCollection<VehicleModelDataEntry> ObservableVehicleModelData { get; private set; }

        private VehicleModelDataEntry _selectedVehicleModelData;

        /// <summary>
        /// Selecting a model marks the step valid and fills DistanceText; for example, DistanceMm
        /// 3005 with DistanceToleranceMm 70 gives "3005 ± 70 mm". Setting null leaves both the flag
        /// and the text untouched.
        /// </summary>
        public VehicleModelDataEntry SelectedVehicleModelData
        {
            get => _selectedVehicleModelData;
            set
            {
                _selectedVehicleModelData = value;
                if (_selectedVehicleModelData != null)
                {
                    AreCurrentStepValuesValid = true;
                    DistanceText = ToDistanceText(_selectedVehicleModelData.DistanceMm, _selectedVehicleModelData.DistanceToleranceMm);
                }

                OnPropertyChanged(nameof(SelectedVehicleModelData));
            }
        }

        private string _distanceText;

        public string DistanceText
        {
            get
            {
                return _distanceText;
            }
            set
            {
                _distanceText = value;
                OnPropertyChanged(nameof(DistanceText));
            }
        }
        /// <summary>
        /// Configured length unit, used whenever Lenght.Format prints a distance.
        /// </summary>
        private LenghtUnit LengthUnit => Global.HomeBaseConfiguration.UnitLenght;
        #endregion

        /// <summary>
        /// Toe values used by the ADAS distance and rotation steps. NaN marks a side that has not
        /// reported yet.
        /// </summary>
        private double _leftToe = Double.NaN;
        private double _rightToe = Double.NaN;

        /// <summary>
        /// Front distances of the vehicle wheels, read in Activate. MeasureToe2OnButton shifts them
        /// by how far the scales moved, and the ADAS distance step compares them with the live
        /// readings below.
        /// </summary>
        private double _leftFrontDistance = Double.NaN;
        private double _rightFrontDistance = Double.NaN;

        /// <summary>
        /// Latest front distances reported in the ADAS distance step, or simulated values.
        /// </summary>
        private double _measuredLeftFrontDistance = Double.NaN;
        private double _measuredRightFrontDistance = Double.NaN;

        /// <summary>
        /// Half the toe difference (right minus left) at the first and second scale positions.
        /// Their difference, kept in _oosDiff, drives the MeasureToe2 guidance.
        /// </summary>
        private double _rearAxleScalesOnTruckOOS = Double.NaN;
        private double _rearAxleScalesInFrontOfTruckOOS = Double.NaN;
        /// <summary>
        /// Signed when first computed in EnterMeasureToe2, then replaced by its absolute value, so
        /// MeasureToe2OnButton compares an absolute value.
        /// </summary>
        private double _oosDiff = Double.NaN;

        /// <summary>
        /// Offsets reported by each unit in the ADAS distance step. The centre check is skipped
        /// until both are non-NaN.
        /// </summary>
        private double _offsetLeft = Double.NaN;
        private double _offsetRight = Double.NaN;

        /// <summary>
        /// Simulation timer. InitMeasureToe2, ADASSetupOnButton and Abort dispose the current one
        /// before replacing it or leaving.
        /// </summary>
        private Timer _timer = null;

        // left side measured distance on rear wheels
        private double _leftDistanceRear1 = Double.NaN;
        // left side measured distance on front wheels
        private double _leftDistanceFront1 = Double.NaN;
        // right side measured distance on rear wheels
        private double _rightDistanceRear1 = Double.NaN;
        // right side measured distance on front wheels
        private double _rightDistanceFront1 = Double.NaN;


        /// <summary>
        /// Readings from the second position, taken in MeasureDistance and MeasureToe2. The front
        /// distances minus the first-position ones give how far each side moved.
        /// </summary>
        private double _leftToe2 = Double.NaN;
        private double _leftDistanceRear2 = Double.NaN;
        private double _leftDistanceFront2 = Double.NaN;

        private double _rightToe2 = Double.NaN;
        private double _rightDistanceRear2 = Double.NaN;
        private double _rightDistanceFront2 = Double.NaN;

        /// <summary>
        /// Movement of each front scale between the first and second positions, stored when
        /// MeasureToe2 is accepted.
        /// </summary>
        private double _leftFrontscaleDistanceDeltaMoved = Double.NaN;
        private double _rightFrontscaleDistanceDeltaMoved = Double.NaN;

        /// <summary>
        /// The state machine is built and configured before InitializeComponent runs. It starts in
        /// Idle and stays there until Activate fires Init.
        /// </summary>
        public PlaceLposUnitMenu()
        {
            _stateMachine = new StateMachine<States, Trigger>(States.Idle, FiringMode.Queued);
            // Triggers not permitted in the current state are logged instead of throwing. This is
            // how readings or button presses arriving in the wrong state, or failing a guard, are
            // absorbed.
            _stateMachine.OnUnhandledTrigger((state, trigger) => PrintUnhandledTrigger(state, trigger));

            SetupStateMachine();
            InitializeComponent();
        }

        private void PrintUnhandledTrigger(States state, Trigger trigger)
        {
            var msg = $"Unhandled trigger in {nameof(PlaceLposUnitMenu)}, state = {state}, trigger = {trigger}";
            Global.Logger.Debug($"{msg}");
        }

        private void SetupStateMachine()
        {
            // Parameter types must be bound to Message and ButtonMessage before any Configure call
            // uses _requestTrigger or _buttonTrigger.
            _requestTrigger = _stateMachine.SetTriggerParameters<RequestModelBase>(Trigger.Message);
            _buttonTrigger = _stateMachine.SetTriggerParameters<ButtonMessageModel>(Trigger.ButtonMessage);

            // Idle re-enters itself on Trigger.Idle, so hiding the control while already idle
            // still runs InitIdle and clears the indicators.
            _stateMachine.Configure(States.Idle)
                .PermitReentry(Trigger.Idle)
                .Permit(Trigger.Init, States.VehicleChoice)
                .OnEntry(InitIdle);

            // The two guarded button transitions are mutually exclusive on UseScalesOnVehicle.
            // Orders with scales on the vehicle start with the first toe measurement; other orders
            // go straight to ADAS setup.
            _stateMachine.Configure(States.VehicleChoice)
                .Permit(Trigger.Idle, States.Idle)
                .PermitIf(_buttonTrigger, States.MeasureToe1, _ => _orderDetail.UseScalesOnVehicle)
                .PermitIf(_buttonTrigger, States.ADASSetup, _ => !_orderDetail.UseScalesOnVehicle)
                .OnEntry(InitVehicleChoice);



            // Measure Toe1, Measure rear and front distance, Request direction
            _stateMachine.Configure(States.MeasureToe1)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextStep, States.MeasureDistance)
                .OnEntry(InitMeasureToe1)
                .InternalTransition(_buttonTrigger, (message, t) => MeasureToe1OnButton(message))
                .InternalTransition(_requestTrigger, (message, t) => MeasureToe1OnRequest(message));






            // The button advances only when AreCurrentStepValuesValid is true. Otherwise the guard
            // fails and the unhandled-trigger log is written instead.
            _stateMachine.Configure(States.MeasureDistance)
                .Permit(Trigger.Idle, States.Idle)
                .PermitIf(_buttonTrigger, States.MeasureToe2, _ => AreCurrentStepValuesValid)
                .OnEntry(InitMeasureDistance)
                .InternalTransition(_requestTrigger, (message, t) => EnterMeasureDistance(message));

            // Readings update the out-of-square guidance. The button handler fires NextStep itself
            // once the difference is small enough.
            _stateMachine.Configure(States.MeasureToe2)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextStep, States.ADASSetup)
                .OnEntry(InitMeasureToe2)
                .InternalTransition(_requestTrigger, (message, t) => EnterMeasureToe2(message))
                .InternalTransition(_buttonTrigger, (message, t) => MeasureToe2OnButton(message));



            // START ADAS(ADVANCED-DRIVER-ASSISTANCE-SYSTEMS) Torronix
            _stateMachine.Configure(States.ADASSetup)
               .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextStep, States.ADASMeasureDistance)
                .OnEntry(InitADASSetup)
                .InternalTransition(_buttonTrigger, (message, t) => ADASSetupOnButton(message));

            // The distance step answers each reading with a new single request, while the rotation
            // step uses repeating requests. In both, the button handler decides whether NextStep
            // fires.
            _stateMachine.Configure(States.ADASMeasureDistance)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextStep, States.ADASControlLevel)
                .OnEntry(InitADASMeasureDistance)
                .InternalTransition(_requestTrigger, (message, t) => EnterADASMeasureDistance(message))
                .InternalTransition(_buttonTrigger, (message, t) => ADASMeasureDistanceOnButton(message));

            // The level check takes no readings; the button alone moves on to rotation.
            _stateMachine.Configure(States.ADASControlLevel)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextStep, States.ADASMeasureRotation)
                .OnEntry(InitADASControlLevel)
                .InternalTransition(_buttonTrigger, (message, t) => ADASControlLevelOnButton(message));

            _stateMachine.Configure(States.ADASMeasureRotation)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextStep, States.ADASMeasurementCompleted)
                .OnEntry(InitADASMeasureRotation)
                .InternalTransition(_requestTrigger, (message, t) => EnterADASMeasureRotation(message))
                .InternalTransition(_buttonTrigger, (message, t) => ADASMeasureRotationOnButton(message));


            // Final state; only Trigger.Idle leaves it.
            _stateMachine.Configure(States.ADASMeasurementCompleted)
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(InitADASMeasurementCompleted);
            // END ADAS(ADVANCED-DRIVER-ASSISTANCE-SYSTEMS) Torronix
        }

        /// <summary>
        /// Writes each transition's source, destination, re-entry flag and trigger to the console.
        /// It prints the current state separately when it differs from the destination.
        /// </summary>
        private void OnEachStateTransition(StateMachine<States, Trigger>.Transition transition)
        {
            Console.WriteLine("--------------------------- new transition ---------------------------");
            //StateMachine showed that it was in another state than the transition destiny.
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

        /// <summary>
        /// Clearing both distance and arrow indicators on Idle leaves no stale guidance when the
        /// control is shown again.
        /// </summary>
        private void InitIdle()
        {
            ClearAllFlashDistanceInfo();
            ClearAllFlashArrowInfo();
        }

        /// <summary>
        /// Hides the HTML scene while a vehicle model is chosen.
        /// </summary>
        private void InitVehicleChoice()
        {
            IsHtmlContainerActive = false;
        }

        private void InitMeasureToe1()
        {
            // Shows the vehicle setup scene for the first toe measurement.
            Scene = AdasTorronixHtmlContainer.SceneType.SetupVehicle;
            IsHtmlContainerActive = true;
        }

        /// <summary>
        /// A button press restarts repeating distance requests on both units with target validation
        /// off. The results arrive through MeasureToe1OnRequest.
        /// </summary>
        private void MeasureToe1OnButton(ButtonMessageModel message)
        {
            // set target validation off
            _ec.RepeatRequest(new RequestModelDistance(EcSide.Unit0) { TargetValidation = false });
            _ec.RepeatRequest(new RequestModelDistance(EcSide.Unit1) { TargetValidation = false });
        }

        /// <summary>
        /// Stores each side's toe and distances as they arrive. Once both toes and both front
        /// distances are present, it checks that the heads are level and, if so, records the
        /// first-position out-of-square and moves on.
        /// </summary>
        private void MeasureToe1OnRequest(RequestModelBase message)
        {
            if (message is RequestModelDistance tempMessage)
            {
                if (tempMessage.ReceivedSide == EcSide.Left)
                {
                    _leftToe1 = tempMessage.Toe;
                    _leftDistanceFront1 = tempMessage.FrontDistance;
                    _leftDistanceRear1 = tempMessage.RearDistance;
                }
                else if (tempMessage.ReceivedSide == EcSide.Right)
                {
                    _rightToe1 = tempMessage.Toe;
                    _rightDistanceFront1 = tempMessage.FrontDistance;
                    _rightDistanceRear1 = tempMessage.RearDistance;
                }

                // Both front distances start as NaN in InitValues, so this waits until each side
                // has reported at least once.
                if (!Double.IsNaN(_leftToe1) && !Double.IsNaN(_rightToe1)
                         && !Double.IsNaN(_leftDistanceFront1) && !Double.IsNaN(_rightDistanceFront1))
                {
                    // Check that both heads are level
                    if (System.Math.Abs(_rightDistanceFront1 - _leftDistanceFront1) > _distanceTolerance)
                    {
                        // The dialog runs on the control's dispatcher thread, and Invoke blocks
                        // until it closes. A false dialog result aborts back to the main menu.
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            using (HeadsNotAligned d = new HeadsNotAligned())
                            {
                                if (!d.IsActive)
                                {
                                    d.LeftHead();
                                    if (false == d.ShowDialog())
                                    {
                                        Abort();
                                    }
                                    d.Close();
                                }
                            }
                        }));

                        return;
                    }

                    // Half the toe difference at the first position; for example, right 1.0 and
                    // left 0.4 give 0.3.
                    _rearAxleScalesOnTruckOOS = (_rightToe1 - _leftToe1) / 2.0;

                    PressButtonRightVisible = false;
                    OosLabelVisible = false;

                    // Repeating requests are stopped and the units powered off before leaving.
                    // Because firing is queued, NextStep is processed after this handler returns.
                    _ec.AbortRepeat();
                    _ec.Request(new RequestModelPowerOff(EcSide.Both));

                    _stateMachine.Fire(Trigger.NextStep);
                }
            }
        }


        /// <summary>
        /// Resets the gate and indicators, shows the minimum required movement in red and restarts
        /// repeating distance requests on both units.
        /// </summary>
        private void InitMeasureDistance()
        {
            PressButtonLeftVisible = false;
            PressButtonRightVisible = false;
            AreCurrentStepValuesValid = false;
            Scene = AdasTorronixHtmlContainer.SceneType.PositionVehicleScales;
            ClearAllFlashArrowInfo();
            ClearAllFlashDistanceInfo();
            DistanceCenter = new AdasTorronixHtmlContainer.DistanceValue
            {
                Color = "red",
                Text = "> " + Lenght.Format(_minLengthBetweenTruckAndScales, LengthUnit, decimals: 0)
            };

            // In simulation both second-position front distances start at the minimum, and
            // SimChangeDistanceMeas raises them after 2 seconds and then every 4 seconds.
            if (Simulator)
            {
                _leftDistanceFront2 = _minLengthBetweenTruckAndScales;
                _rightDistanceFront2 = _minLengthBetweenTruckAndScales;
                _timer = new Timer(SimChangeDistanceMeas, null, 2000, 4000);
            }

            _ec.RepeatRequest(new RequestModelDistance(EcSide.Unit0) { TargetValidation = false });
            _ec.RepeatRequest(new RequestModelDistance(EcSide.Unit1) { TargetValidation = false });
        }

        /// <summary>
        /// Compares how far each front distance moved since the first position (second minus first)
        /// and picks one of four displays. Only the last display sets the step valid.
        /// </summary>
        private void EnterMeasureDistance(RequestModelBase message)
        {
            if (message is RequestModelDistance tempMessage)
            {
                if (tempMessage.ReceivedSide == EcSide.Left)
                {
                    _leftToe2 = tempMessage.Toe;
                    _leftDistanceRear2 = tempMessage.RearDistance;
                    // In simulation the timer owns the front distance; only toe and rear distance
                    // come from the message.
                    if (!Simulator)
                    {
                        _leftDistanceFront2 = tempMessage.FrontDistance;
                    }
                }
                else if (tempMessage.ReceivedSide == EcSide.Right)
                {
                    _rightToe2 = tempMessage.Toe;
                    _rightDistanceRear2 = tempMessage.RearDistance;
                    if (!Simulator)
                    {
                        _rightDistanceFront2 = tempMessage.FrontDistance;
                    }
                }

                // Arrows are cleared on every reading so that only the branch below decides which
                // ones are shown.
                ClearAllFlashArrowInfo();

                if (!Double.IsNaN(_rightDistanceFront2) && !Double.IsNaN(_leftDistanceFront2))
                {
                    // Case 1: either side moved less than the minimum of 4, for example left 3.2
                    // and right 4.5. Both sides get backward arrows and the centre shows the
                    // minimum.
                    if (_rightDistanceFront2 - _rightDistanceFront1 < _minLengthBetweenTruckAndScales
                        || _leftDistanceFront2 - _leftDistanceFront1 < _minLengthBetweenTruckAndScales)
                    {
                        AreCurrentStepValuesValid = false;
                        DistanceLeft = new AdasTorronixHtmlContainer.DistanceValue
                        {
                            Color = "red",
                            Text = Lenght.Format(_leftDistanceFront2 - _leftDistanceFront1, LengthUnit, decimals: 2)
                        };
                        DistanceCenter = new AdasTorronixHtmlContainer.DistanceValue
                        {
                            Color = "red",
                            Text = Lenght.Format(_minLengthBetweenTruckAndScales, LengthUnit, decimals: 0)
                        };
                        DistanceRight = new AdasTorronixHtmlContainer.DistanceValue
                        {
                            Color = "black",
                            Text = Lenght.Format(_rightDistanceFront2 - _rightDistanceFront1, LengthUnit, decimals: 2)
                        };

                        ArrowLeft = AdasTorronixHtmlContainer.ArrowType.Backward;
                        ArrowRight = AdasTorronixHtmlContainer.ArrowType.Backward;

                    }
                    // to long distance difference between right/left
                    else if (_rightDistanceFront2 - _rightDistanceFront1 - (_leftDistanceFront2 - _leftDistanceFront1) > _maxOffsetBetweenRightAndLeft)
                    {
                        // Case 2: right moved more than left by over 0.1, for example right 4.5
                        // and left 4.3. Only the left side is marked to move back.
                        AreCurrentStepValuesValid = false;
                        DistanceLeft = new AdasTorronixHtmlContainer.DistanceValue
                        {
                            Color = "red",
                            Text = Lenght.Format((_leftDistanceFront2 - _leftDistanceFront1), LengthUnit, decimals: 2)
                        };
                        ArrowLeft = AdasTorronixHtmlContainer.ArrowType.Backward;
                        ArrowRight = AdasTorronixHtmlContainer.ArrowType.None;
                        DistanceRight = new AdasTorronixHtmlContainer.DistanceValue
                        {
                            Color = "green",
                            Text = Lenght.Format(_rightDistanceFront2 - _rightDistanceFront1, LengthUnit, decimals: 1)
                        };
                    }

                    else if (_rightDistanceFront2 - _rightDistanceFront1 - (_leftDistanceFront2 - _leftDistanceFront1) < -_maxOffsetBetweenRightAndLeft)
                    {
                        // Case 3 is the mirror case: left moved more than right by over 0.1, so
                        // only the right side is marked to move back.
                        AreCurrentStepValuesValid = false;
                        DistanceLeft = new AdasTorronixHtmlContainer.DistanceValue
                        {
                            Color = "green",
                            Text = Lenght.Format(_leftDistanceFront2 - _leftDistanceFront1, LengthUnit, decimals: 2)
                        };
                        ArrowRight = AdasTorronixHtmlContainer.ArrowType.Backward;
                        ArrowLeft = AdasTorronixHtmlContainer.ArrowType.None;
                        DistanceRight = new AdasTorronixHtmlContainer.DistanceValue
                        {
                            Color = "red",
                            Text = Lenght.Format((_rightDistanceFront2 - _rightDistanceFront1), LengthUnit, decimals: 1)
                        };
                    }
                    else
                    {
                        // Case 4: both sides moved at least 4 and within 0.1 of each other, for
                        // example 4.40 and 4.45. The step becomes valid and the button may
                        // advance.
                        AreCurrentStepValuesValid = true;
                        DistanceLeft = new AdasTorronixHtmlContainer.DistanceValue
                        {
                            Color = "green",
                            Text = Lenght.Format(_leftDistanceFront2 - _leftDistanceFront1, LengthUnit, decimals: 2)
                        };
                        DistanceCenter = new AdasTorronixHtmlContainer.DistanceValue
                        {
                            Color = "green",
                            Text = Translate.DialogFormDBConnectButtonOK
                        };
                        DistanceRight = new AdasTorronixHtmlContainer.DistanceValue
                        {
                            Color = "green",
                            Text = Lenght.Format(_rightDistanceFront2 - _rightDistanceFront1, LengthUnit, decimals: 2)
                        };
                        ArrowRight = AdasTorronixHtmlContainer.ArrowType.None;
                        ArrowLeft = AdasTorronixHtmlContainer.ArrowType.None;
                    }
                }
                else if (Double.IsNaN(_leftDistanceFront2))
                {
                    // Only one side has reported so far. The missing side (left checked first)
                    // shows placeholder text and the step stays invalid.
                    AreCurrentStepValuesValid = false;
                    DistanceLeft = new AdasTorronixHtmlContainer.DistanceValue
                    {
                        Color = "red",
                        Text = "---"
                    };
                }
                else if (Double.IsNaN(_rightDistanceFront2))
                {
                    AreCurrentStepValuesValid = false;
                    DistanceRight = new AdasTorronixHtmlContainer.DistanceValue
                    {
                        Color = "red",
                        Text = "---"
                    };
                }
            }
        }

        /// <summary>
        /// Stops the previous repeating requests, resets the gate and indicators, shows the
        /// out-of-square label and starts fresh repeating distance requests.
        /// </summary>
        private void InitMeasureToe2()
        {
            PressButtonLeftVisible = false;
            PressButtonRightVisible = false;
            AreCurrentStepValuesValid = false;
            OosLabelVisible = true;
            Scene = AdasTorronixHtmlContainer.SceneType.PositionVehicleScales;
            ClearAllFlashDistanceInfo();
            ClearAllFlashArrowInfo();
            DistanceCenter = new AdasTorronixHtmlContainer.DistanceValue
            {
                Color = "red",
                Text = ""
            };

            // Simulation starts with toes of left 2.8 and right 1.4, an out-of-square of -0.7, and
            // SimChangeToeMeas moves both toward 2.0.
            if (Simulator)
            {
                if (_timer != null)
                    _timer.Dispose();

                _leftToe2 = 2.8;
                _rightToe2 = 1.4;

                _timer = new Timer(SimChangeToeMeas, null, 2000, 4000);
            }

            _ec.AbortRepeat();

            // set target validation off
            _ec.RepeatRequest(new RequestModelDistance(EcSide.Unit0) { TargetValidation = false });
            _ec.RepeatRequest(new RequestModelDistance(EcSide.Unit1) { TargetValidation = false });
        }

        /// <summary>
        /// Recomputes the second-position out-of-square on every reading and compares it with the
        /// first position. The sign of the difference picks the centre arrow, and its size picks
        /// the label colour and validity.
        /// </summary>
        private void EnterMeasureToe2(RequestModelBase message)
        {
            if (message is RequestModelDistance tempMessage)
            {
                if (tempMessage.ReceivedSide == EcSide.Left)
                {
                    if (!Simulator)
                    {
                        _leftToe2 = tempMessage.Toe;
                        _leftDistanceFront2 = tempMessage.FrontDistance;
                    }
                    else
                    {
                        // In simulation the front distance is pinned to the minimum and the toe
                        // comes from the timer.
                        _leftDistanceFront2 = _minLengthBetweenTruckAndScales;
                    }
                }

                if (tempMessage.ReceivedSide == EcSide.Right)
                {
                    if (!Simulator)
                    {
                        _rightToe2 = tempMessage.Toe;
                        _rightDistanceFront2 = tempMessage.FrontDistance;
                    }
                    else
                    {
                        _rightDistanceFront2 = _minLengthBetweenTruckAndScales;
                    }
                }
                
                // Example: right 1.4 and left 2.8 give -0.7. With a first-position value of 0.3,
                // the difference below is 1.0.
                _rearAxleScalesInFrontOfTruckOOS = (_rightToe2 - _leftToe2) / 2.0;

                // Runs the display updates synchronously on the label's dispatcher thread, where
                // the brushes are also created.
                OutOfSquareLabel.Dispatcher.Invoke(new Action(() =>
                {

                    _oosDiff = _rearAxleScalesOnTruckOOS - _rearAxleScalesInFrontOfTruckOOS;
                    // A difference above 0.25 points the centre arrow left and one below -0.25
                    // points it right; the 1.0 example gives Left.
                    if (_oosDiff > 0.25)
                    {
                        ArrowCenter = AdasTorronixHtmlContainer.CenterArrowType.Left;
                    }
                    else if (_oosDiff < -0.25)
                    {
                        ArrowCenter = AdasTorronixHtmlContainer.CenterArrowType.Right;
                    }
                    else
                    {
                        ArrowCenter = AdasTorronixHtmlContainer.CenterArrowType.None;
                    }

                    // From here _oosDiff holds the absolute value. Below 0.25 is valid and green,
                    // 0.25 up to 1 is dark orange, and 1 or more is red, so the 1.0 example is
                    // red.
                    _oosDiff = System.Math.Abs(_oosDiff);
                    if (_oosDiff < 1 && _oosDiff >= 0.25)
                    {
                        AreCurrentStepValuesValid = false;
                        OosLabelForeground = new SolidColorBrush(Colors.DarkOrange);
                        DistanceCenter = new AdasTorronixHtmlContainer.DistanceValue
                        {
                            Color = "red",
                            Text = ""
                        };
                    }
                    else if (_oosDiff < 0.25)
                    {
                        AreCurrentStepValuesValid = true;
                        OosLabelForeground = new SolidColorBrush(Colors.LightGreen);
                        DistanceCenter = new AdasTorronixHtmlContainer.DistanceValue
                        {
                            Color = "green",
                            Text = Translate.DialogFormDBConnectButtonOK
                        };
                    }
                    else
                    {
                        AreCurrentStepValuesValid = false;
                        OosLabelForeground = new SolidColorBrush(Colors.Red);
                        DistanceCenter = new AdasTorronixHtmlContainer.DistanceValue
                        {
                            Color = "red",
                            Text = ""
                        };
                    }


                    // A missing toe overrides the colour result: the step becomes invalid and the
                    // label shows a placeholder.
                    if (Double.IsNaN(_leftToe2) || Double.IsNaN(_rightToe2))
                    {
                        AreCurrentStepValuesValid = false;
                        OosLabelForeground = new SolidColorBrush(Colors.Red);
                        OosLabelContent = "---";
                    }
                    else
                    {
                        // Shows one decimal place, so 1.0 appears as "1.0" in the current
                        // culture's format.
                        OosLabelContent = _oosDiff.ToString("f1");
                    }
                }));

            }
        }

        /// <summary>
        /// Accepts the position when the absolute out-of-square is below 0.5, a wider limit than
        /// the 0.25 used for the valid flag; NaN is rejected. It then adds each scale's movement to
        /// the vehicle front distances used by the ADAS distance step.
        /// </summary>
        private void MeasureToe2OnButton(ButtonMessageModel message)
        {
            if (!Double.IsNaN(_oosDiff) && _oosDiff < 0.5)
            {
                OosLabelVisible = false;
                PressButtonLeftVisible = false;
                // Example: a front scale reading that moved from 2.0 to 6.4 gives 4.4, so a
                // vehicle front distance of 1.5 becomes 5.9.
                _leftFrontscaleDistanceDeltaMoved = _leftDistanceFront2 - _leftDistanceFront1;
                _rightFrontscaleDistanceDeltaMoved = _rightDistanceFront2 - _rightDistanceFront1;
                _leftFrontDistance += _leftFrontscaleDistanceDeltaMoved;
                _rightFrontDistance += _rightFrontscaleDistanceDeltaMoved;

                // Stops the repeating distance requests before moving to ADAS setup.
                _ec.AbortRepeat();


                _stateMachine.Fire(Trigger.NextStep);
            }
        }


        ////////////////////////////// ADAS (ADVANCED-DRIVER-ASSISTANCE-SYSTEMS) Torronix METODS Start /////////////////////////////////////////
        private void InitADASSetup()
        {
            // Shows the radar stand positioning scene with cleared indicators and hidden
            // press-button hints. A button press then moves on.
            IsHtmlContainerActive = true;
            PressButtonLeftVisible = false;
            PressButtonRightVisible = false;
            ClearAllFlashDistanceInfo();
            ClearAllFlashArrowInfo();
            Scene = AdasTorronixHtmlContainer.SceneType.PositionRadarStand;
        }

        /// <summary>
        /// Any button press moves to the distance step. In simulation it also seeds the front
        /// distances, measured distances and offsets, and starts SimChangeDistAndOffsetMeas.
        /// </summary>
        private void ADASSetupOnButton(ButtonMessageModel message)
        {
            IsHtmlContainerActive = true;
            AreCurrentStepValuesValid = false;

            if (Simulator)
            {
                if (_timer != null)
                    _timer.Dispose();

                // Simulated values: on the left, 6.0 minus 3.2 leaves 2.8 between vehicle front
                // and stand, which the timer walks toward 3.005.
                _leftFrontDistance = 6.0;
                _rightFrontDistance = 6.1;

                _measuredLeftFrontDistance = 3.2;
                _measuredRightFrontDistance = 2.9;

                _offsetLeft = 60;
                _offsetRight = -40;

                _timer = new Timer(SimChangeDistAndOffsetMeas, null, 1000, 3000);
            }

            _stateMachine.Fire(Trigger.NextStep);
        }

        /// <summary>
        /// Sends one offset-distance request to each unit. EnterADASMeasureDistance asks again
        /// after each answer, so requests keep cycling while this state is active.
        /// </summary>
        private void InitADASMeasureDistance()
        {
            // set target validation off
            _ec.Request(new RequestModelOffsetDistance(EcSide.Unit0) { TargetValidation = false });
            _ec.Request(new RequestModelOffsetDistance(EcSide.Unit1) { TargetValidation = false });
        }

        /// <summary>
        /// For each reading, compares the vehicle-to-stand distance on both sides with the selected
        /// model's DistanceMm/1000, within DistanceToleranceMm/1000, and then checks the centre
        /// offset. Arrows, colours and the validity flag follow from these checks.
        /// </summary>
        private void EnterADASMeasureDistance(RequestModelBase message)
        {
            if (message is RequestModelOffsetDistance tempMessage)
            {
                if (tempMessage.ReceivedSide == EcSide.Left)
                {
                    // Toe is corrected by the global centre line, subtracting it on the left and
                    // adding it on the right.
                    _leftToe = tempMessage.Toe - Global.CenterLine;
                    if (!Simulator)
                    {
                        _measuredLeftFrontDistance = tempMessage.FrontDistance;
                        _offsetLeft = tempMessage.Offset;
                    }
                }
                else if (tempMessage.ReceivedSide == EcSide.Right)
                {
                    _rightToe = tempMessage.Toe + Global.CenterLine;
                    if (!Simulator)
                    {
                        _measuredRightFrontDistance = tempMessage.FrontDistance;
                        _offsetRight = tempMessage.Offset;
                    }
                }

                // Without a selected model, target and tolerance both stay 0. The strict
                // comparison then never passes, so the step stays invalid.
                double distanceTolerance = 0;
                double distance = 0;

                if (SelectedVehicleModelData != null)
                {
                    distanceTolerance = SelectedVehicleModelData.DistanceToleranceMm / 1000.0;
                    distance = SelectedVehicleModelData.DistanceMm / 1000.0;
                }


                // Example: a model of 3005 mm ± 70 gives 3.005 and 0.07. Vehicle front 6.0 minus
                // measured 3.2 is 2.8, so the difference is 0.205, above 0.07, giving a backward
                // arrow and red text.
                double diffInMillimeter = distance - (_leftFrontDistance - _measuredLeftFrontDistance);

                if (diffInMillimeter > distanceTolerance)
                {
                    ArrowLeft = AdasTorronixHtmlContainer.ArrowType.Backward;
                }
                else if (diffInMillimeter < (distanceTolerance * (-1)))
                {
                    ArrowLeft = AdasTorronixHtmlContainer.ArrowType.Forward;
                }
                else
                {
                    ArrowLeft = AdasTorronixHtmlContainer.ArrowType.None;
                }

                // The comparison is strict: a difference exactly at the tolerance shows no arrow
                // but is still red. NaN is never within tolerance and shows "---".
                bool isInTolerance = System.Math.Abs(diffInMillimeter) < distanceTolerance;
                string color = isInTolerance ? "green" : "red";

                DistanceLeft = new AdasTorronixHtmlContainer.DistanceValue
                {
                    Color = color,
                    Text = double.IsNaN(diffInMillimeter) ? "---" : diffInMillimeter.ToString("f2")
                };

                // Same calculation for the right side, reusing the variable.
                diffInMillimeter = distance - (_rightFrontDistance - _measuredRightFrontDistance);

                if (diffInMillimeter > distanceTolerance)
                {
                    ArrowRight = AdasTorronixHtmlContainer.ArrowType.Backward;
                }
                else if (diffInMillimeter < (distanceTolerance * (-1)))
                {
                    ArrowRight = AdasTorronixHtmlContainer.ArrowType.Forward;
                }
                else
                {
                    ArrowRight = AdasTorronixHtmlContainer.ArrowType.None;
                }

                isInTolerance = System.Math.Abs(diffInMillimeter) < distanceTolerance;
                color = isInTolerance ? "green" : "red";

                DistanceRight = new AdasTorronixHtmlContainer.DistanceValue
                {
                    Color = color,
                    Text = double.IsNaN(diffInMillimeter) ? "---" : diffInMillimeter.ToString("f2")
                };

                // Both sides must be within tolerance; a NaN on either side makes this false.
                AreCurrentStepValuesValid = System.Math.Abs(_leftFrontDistance - _measuredLeftFrontDistance - distance) < distanceTolerance &&
                                            System.Math.Abs(_rightFrontDistance - _measuredRightFrontDistance - distance) < distanceTolerance;

                // The centre check needs both offsets and more than one entry in each global
                // offset list, though only entry 0 is used.
                if (!Double.IsNaN(_offsetLeft) && !Double.IsNaN(_offsetRight))
                {
                    if (Global.LeftOffset.Count > 1 && Global.RightOffset.Count > 1)
                    {
                        double deltaOffset = 0.0;
                        // Example with the simulated offsets 60 and -40: -60 - (-40) = -20. With
                        // scales on the vehicle the reference is 190, so deltaOffset is -210.
                        double usedOffset = (_offsetLeft * (-1)) - _offsetRight;
                        double intOffset = (Global.LeftOffset[0] * (-1)) - Global.RightOffset[0];


                        if (_orderDetail.UseScalesOnVehicle)
                        {
                            deltaOffset = usedOffset - (190);
                        }
                        else
                        {
                            // Without vehicle scales, the reference is the negated first left
                            // offset minus the first right offset, less the frame centre line
                            // times (-measured right distance - vehicle right distance).
                            deltaOffset = usedOffset -
                                (intOffset -
                                (DbHandler.Instance.GetCenterLine(DbHandler.Instance.PluginHost.DataLayer.CurrentFrameNumber) *
                                ((_measuredRightFrontDistance * (-1)) - _rightFrontDistance)));
                        }

                        // Half of deltaOffset is compared with 24: above 24 points right and below
                        // -24 points left. The -210 example halves to -105, giving Left and red,
                        // and clears the validity flag.
                        const int toleranceOffset = 24;
                        if ((deltaOffset / 2.0) > toleranceOffset)
                        {
                            ArrowCenter = AdasTorronixHtmlContainer.CenterArrowType.Right;
                        }
                        else if ((deltaOffset / 2.0) < (toleranceOffset * (-1)))
                        {
                            ArrowCenter = AdasTorronixHtmlContainer.CenterArrowType.Left;
                        }
                        else
                        {
                            ArrowCenter = AdasTorronixHtmlContainer.CenterArrowType.None;
                        }

                        isInTolerance = System.Math.Abs(deltaOffset) / 2.0 < toleranceOffset;
                        color = isInTolerance ? "green" : "red";
                        if (!isInTolerance)
                        {
                            AreCurrentStepValuesValid = false;
                        }

                        // The centre text shows half of deltaOffset divided by 10, without
                        // decimals; for example, deltaOffset 100 shows "5".
                        int infoDecimals = 10;
                        DistanceCenter = new AdasTorronixHtmlContainer.DistanceValue
                        {
                            Color = color,
                            Text = (deltaOffset / 2.0 / (infoDecimals)).ToString("f0")
                        };
                    }
                    else
                    {
                        // When either global offset list has fewer than two entries, the
                        // heads-not-aligned dialog is shown on the UI thread, and a false result
                        // aborts to the main menu.
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            HeadsNotAligned d = new HeadsNotAligned();
                            d.LeftHead();
                            if (false == d.ShowDialog())
                            {
                                Abort();
                            }
                        }));
                    }
                }

                // Requests the next reading from the side the message names as wanted, which keeps
                // the single-request loop going.
                _ec.Request(new RequestModelOffsetDistance(tempMessage.WantedSide) { TargetValidation = false });
            }
        }

        /// <summary>
        /// A valid distance step powers the units off and moves on; otherwise both units are asked
        /// for new readings.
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

        /// <summary>
        /// Shows the level scene with cleared indicators; no measurement is started for this step.
        /// </summary>
        private void InitADASControlLevel()
        {
            ClearAllFlashDistanceInfo();
            ClearAllFlashArrowInfo();
            PressButtonLeftVisible = false;
            PressButtonRightVisible = false;
            Scene = AdasTorronixHtmlContainer.SceneType.Level;
        }

        /// <summary>
        /// Switches to the rotation scene and clears the gate before firing NextStep, whose entry
        /// action starts the toe requests.
        /// </summary>
        private void ADASControlLevelOnButton(ButtonMessageModel message)
        {
            IsHtmlContainerActive = true;
            AreCurrentStepValuesValid = false;
            Scene = AdasTorronixHtmlContainer.SceneType.Rotation;
            _stateMachine.Fire(Trigger.NextStep);
        }

        /// <summary>
        /// Repeating toe requests on both units feed EnterADASMeasureRotation until an accepted
        /// button press stops them.
        /// </summary>
        private void InitADASMeasureRotation()
        {
            _ec.RepeatRequest(new RequestModelToe(EcSide.Unit0) { TargetValidation = false });
            _ec.RepeatRequest(new RequestModelToe(EcSide.Unit1) { TargetValidation = false });
        }

        /// <summary>
        /// Rotation is half the toe difference minus the thrust line's offset from the frame centre
        /// line, divided by 1000 and converted from radians to degrees. It is approved within ±0.5
        /// degrees.
        /// </summary>
        private void EnterADASMeasureRotation(RequestModelBase message)
        {
            if (message is RequestModelToe tempMessage)
            {
                if (tempMessage.ReceivedSide == EcSide.Left)
                {
                    _leftToe = tempMessage.Toe;
                }
                else if (tempMessage.ReceivedSide == EcSide.Right)
                {
                    _rightToe = tempMessage.Toe;
                }

                // _leftToe and _rightToe keep the values set in the distance step until new toe
                // readings replace them.
                if (!Double.IsNaN(_leftToe) && !Double.IsNaN(_rightToe))
                {
                    // Get the difference of the scales out of square for real alignment
                    double oosDiff = ((_rightToe - _leftToe) / 2.0);
                    oosDiff -= _thrustLine - DbHandler.Instance.GetCenterLine(DbHandler.Instance.PluginHost.DataLayer.CurrentFrameNumber);
                    Rotation = new AdasTorronixHtmlContainer.RotationValue
                    {
                        Approved = !(System.Math.Abs(Angle.RadiansToDegrees(oosDiff / 1000.0)) > 0.5),
                        Value = Angle.RadiansToDegrees(oosDiff / 1000.0)
                    };
                }
                else
                {
                    Rotation = new AdasTorronixHtmlContainer.RotationValue
                    {
                        Approved = false,
                        Value = Double.NaN
                    };
                }

                // The gate follows approval, so a missing toe keeps the button from advancing.
                AreCurrentStepValuesValid = Rotation.Approved;
            }
        }

        /// <summary>
        /// Only an approved rotation stops the toe requests, powers the units off, switches to the
        /// height scene and finishes.
        /// </summary>
        private void ADASMeasureRotationOnButton(ButtonMessageModel message)
        {
            if (AreCurrentStepValuesValid)
            {
                _ec.AbortRepeat();
                _ec.Request(new RequestModelPowerOff(EcSide.Both));
                Scene = AdasTorronixHtmlContainer.SceneType.Height;
                _stateMachine.Fire(Trigger.NextStep);
            }
        }
        /// <summary>
        /// Shows the model's height without a tolerance, or "??" when no model is selected, and
        /// hides the Next tile because no further step follows.
        /// </summary>
        private void InitADASMeasurementCompleted()
        {
            String height = "??";

            if (SelectedVehicleModelData != null)
            {
                // For example, HeightMm 1200 gives "1200 mm".
                height = ToDistanceText(SelectedVehicleModelData.HeightMm, 0);
            }

            PressButtonLeftVisible = false;
            PressButtonRightVisible = false;
            HeightValue = new AdasTorronixHtmlContainer.HeightValueType
            {
                Color = "yellow",
                High = true,
                Text = height
            };

            AreCurrentStepValuesValid = false;
            ShowNextTile = false;
        }
        ////////////////////////////// ADAS (ADVANCED-DRIVER-ASSISTANCE-SYSTEMS) Torronix METODS End /////////////////////////////////////////


        public void Activate()
        {
            // Order matters here. The order detail is read first because InitAnimateFiles and
            // InitValues depend on it, and InitValues ends by firing Init into VehicleChoice, so
            // the wheel and vehicle reads below run while that state is active.
            Global.HelpSystemService.SetBookmark(ItrackIIBookMark.DualBoard);
            _orderDetail = DbHandler.Instance.CurrentOrderDetail;
            InitAnimateFiles();
            InitValues();

            // Orders with scales on the vehicle hide the label and hints again after
            // InitAnimateFiles showed them.
            if (_orderDetail.UseScalesOnVehicle)
            {
                OosLabelContent = "";
                OosLabelVisible = false;
                PressButtonLeftVisible = false;
                PressButtonRightVisible = false;
            }

            // Use first alignment frame
            DbHandler.Instance.PluginHost.DataLayer.SetFrameAndAxle(1, 1);

            // We are interested to get the axle/wheel out of square if there is toe rundouts. We first
            // have to check that there actually is toe rundouts
            bool rundouts = true;
            // The left wheel decides whether runout values are used: a toe runout above NoValue
            // selects them for the axle and wheel reads that follow.
            Wheel tmpWheel = DbHandler.Instance.GetCurrentWheel(false, rundouts);
            if (tmpWheel != null && tmpWheel.ToeRunout > DbHandler.NoValue)
            {
                rundouts = true;
            }
            else
            {
                rundouts = false;
            }

            Axle first = DbHandler.Instance.GetCurrentAxle(rundouts);
            Wheel right = DbHandler.Instance.GetCurrentWheel(true, rundouts);
            Wheel left = DbHandler.Instance.GetCurrentWheel(false, rundouts);
            // These front distances are the base that MeasureToe2OnButton shifts and that the ADAS
            // distance step compares against.
            _leftFrontDistance = left.FrontDistance;
            _rightFrontDistance = right.FrontDistance;

            // Bus maps to the bus picture; any other vehicle type shows a truck.
            VehicleTypes vehicleType = (VehicleTypes)DbHandler.Instance.GetVehicleType();
            switch (vehicleType)
            {
                case VehicleTypes.Bus:
                    Vehicle = AdasTorronixHtmlContainer.VehicleType.Bus;
                    break;
                default:
                    Vehicle = AdasTorronixHtmlContainer.VehicleType.Truck;
                    break;
            }

            AreCurrentStepValuesValid = false;
        }

        /// <summary>
        /// Sets the initial visibility of the press-button hints and the out-of-square label from
        /// UseScalesOnVehicle.
        /// </summary>
        private void InitAnimateFiles()
        {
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
        /// Init instance variables and objects
        /// </summary>
        private void InitValues()
        {
            // Create communication handler
            _ec = new EventControl();

            // Connect the request and button events of the communication module
            _ec.OnRequest += Ec_OnRequest;
            // Both handlers are detached again in UserControl_IsVisibleChanged before the object
            // is disposed. Each activation attaches them to a new instance.
            _ec.OnButton += Ec_OnButton;

            // The scale settings from the order are passed to the communication object before any
            // request is sent.
            _ec.UseSmallScales = _orderDetail.UseScalesOnVehicle;
            _ec.ScalesIsReversed = _orderDetail.ScalesIsReverse;

            // Get thrust line
            _thrustLine = 0;
            // The thrust line comes from the first criteria frame: the lowest-numbered driven,
            // pusher or lift axle supplies its out-of-square. Otherwise it stays 0.
            List<FrameCriteria> frames = DbHandler.Instance.GetCriteriaFrames();
            IEnumerable<Axle> axleList = DbHandler.Instance.GetAxles(false, frames[0].FrameNumber);
            if (axleList != null)
            {
                // Find the first axle
                Axle first = axleList.Where(x => x.Driven || x.AxleType == (int)AxleTypes.Pusher || x.AxleType == (int)AxleTypes.Lift).OrderBy(x => x.AxleNumber).FirstOrDefault();
                if (first != null)
                {
                    _thrustLine = first.OutOfSquare;
                }
            }

            // Measurement fields are reset on each activation. Distances go to NaN so readiness
            // checks wait for fresh readings; toes go to 0.
            _rearAxleScalesOnTruckOOS = Double.NaN;
            _rearAxleScalesInFrontOfTruckOOS = Double.NaN;

            _leftToe1 = 0;
            _leftDistanceRear1 = Double.NaN;
            _leftDistanceFront1 = Double.NaN;

            _rightToe1 = 0;
            _rightDistanceRear1 = Double.NaN;
            _rightDistanceFront1 = Double.NaN;

            _leftToe2 = 0;
            _leftDistanceRear2 = Double.NaN;
            _leftDistanceFront2 = Double.NaN;

            _rightToe2 = 0;
            _rightDistanceRear2 = Double.NaN;
            _rightDistanceFront2 = Double.NaN;

            _oosDiff = Double.NaN;

            IsHtmlContainerActive = false;

            // The model list is reloaded and the selection cleared on each activation.
            ObservableVehicleModelData = new ObservableCollection<VehicleModelDataEntry>(VehicleModelDataHandler.GetVehicleModelDataList());
            SelectedVehicleModelData = null;

            Scene = AdasTorronixHtmlContainer.SceneType.None;
            ShowNextTile = true;
            ClearAllFlashDistanceInfo();
            ClearAllFlashArrowInfo();

            // Firing Init last makes VehicleChoice's entry action run only after all values are
            // reset.
            _stateMachine.Fire(Trigger.Init);
        }

        #region OnEvents

        /// <summary>
        /// Hardware readings enter the state machine here. An exception from any handler is caught
        /// and written to trace output instead of reaching the event source.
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
        /// Button presses, from hardware or from NextTile_Click, enter the state machine here with
        /// the same exception handling.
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

        #region sim methods

        /// <summary>
        /// Each tick adds 0.5 to each front distance until right reaches 7 and left reaches 6 (the
        /// minimum plus 3 and plus 2); for example, left goes 4.0, 4.5, and so on up to 6.0.
        /// </summary>
        private void SimChangeDistanceMeas(Object state)
        {
            if (_rightDistanceFront2 < _minLengthBetweenTruckAndScales + 3)
                _rightDistanceFront2 += 0.5;
            if (_leftDistanceFront2 < _minLengthBetweenTruckAndScales + 2)
                _leftDistanceFront2 += 0.5;
            // The callback then blocks its thread-pool thread for four seconds.
            Thread.Sleep(4000);
        }

        /// <summary>
        /// Moves the simulated toes 0.2 per tick toward 2.0: right rises from 1.4 and left falls
        /// from 2.8, which shrinks the out-of-square difference.
        /// </summary>
        private void SimChangeToeMeas(Object state)
        {
            if (_rightToe2 < 2.0)
                _rightToe2 += 0.2;
            if (_leftToe2 > 2.0)
                _leftToe2 -= 0.2;
            Thread.Sleep(4000);
        }

        /// <summary>
        /// Walks each measured distance by 0.03 per tick until the vehicle-to-stand gap is within
        /// 0.07 of 3.005, then snaps it exactly. For example, 6.0 - 3.2 = 2.8 is 0.205 short, so
        /// 3.2 drops to 3.17.
        /// </summary>
        private void SimChangeDistAndOffsetMeas(Object state)
        {
            //////// offset en grad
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
            //////// offset en grad

            double deltaOffset = 0.0;
            // deltaOffset is computed as in the real distance step, but from the current simulated
            // offsets, before they are stepped below.
            double usedOffset = (_offsetLeft * (-1)) - _offsetRight;
            double intOffset = (Global.LeftOffset[0] * (-1)) - Global.RightOffset[0];

            if (_orderDetail.UseScalesOnVehicle)
            {
                deltaOffset = usedOffset - (190);
            }
            else
            {
                deltaOffset = usedOffset -
                    (intOffset -
                    (DbHandler.Instance.GetCenterLine(DbHandler.Instance.PluginHost.DataLayer.CurrentFrameNumber) *
                    ((_measuredRightFrontDistance * (-1)) - _rightFrontDistance)));
            }

            //////// offset en grad
            if (_offsetLeft > (Global.LeftOffset[0]))
                _offsetLeft -= 10;
            else if (_offsetLeft < (Global.LeftOffset[0]))
                _offsetLeft += 10;

            // Each offset moves 10 per tick toward the first global offset; for example, right at
            // -40 with a target of 0 goes to -30, then -20, and so on.
            if (_offsetRight > (Global.RightOffset[0]))
                _offsetRight -= 10;
            else if (_offsetRight < (Global.RightOffset[0]))
                _offsetRight += 10;

            // Once both offsets are less than 20 above their targets, half of deltaOffset is added
            // to each.
            if (((_offsetRight - Global.RightOffset[0]) < 20) &&
                ((_offsetLeft - Global.LeftOffset[0]) < 20))
            {
                _offsetRight += deltaOffset / 2;
                _offsetLeft += deltaOffset / 2;
            }

            Thread.Sleep(4000);
        }
        #endregion

        #region WPF methods

        /// <summary>
        /// Resets all three arrows. States call this on entry, and EnterMeasureDistance calls it
        /// before each new evaluation.
        /// </summary>
        private void ClearAllFlashArrowInfo()
        {
            ArrowLeft = AdasTorronixHtmlContainer.ArrowType.None;
            ArrowRight = AdasTorronixHtmlContainer.ArrowType.None;
            ArrowCenter = AdasTorronixHtmlContainer.CenterArrowType.None;
        }

        /// <summary>
        /// Sets empty black text for all three distance fields.
        /// </summary>
        private void ClearAllFlashDistanceInfo()
        {
            DistanceLeft = new AdasTorronixHtmlContainer.DistanceValue
            {
                Color = "black",
                Text = ""
            };
            DistanceRight = new AdasTorronixHtmlContainer.DistanceValue
            {
                Color = "black",
                Text = ""
            };
            DistanceCenter = new AdasTorronixHtmlContainer.DistanceValue
            {
                Color = "black",
                Text = ""
            };

        }
        /// <summary>
        /// Example: (3005, 70) gives "3005 ± 70 mm". A tolerance of 0 omits the ± part, as in "1200
        /// mm".
        /// </summary>
        private static string ToDistanceText(int distance, int tolerance, string unit = "mm")
        {
            string toleranceText = tolerance == 0 ? string.Empty : $" ± {tolerance}";

            return $"{distance}{toleranceText} {unit}";
        }


        #endregion

        #region event handlers
        private void BackTile_Click(object sender, EventArgs e)
        {
            // Back leaves for the main menu through Abort.
            Abort();
        }

        private void NextTile_Click(object sender, EventArgs e)
        {
            // The Next tile injects a button press through the communication object, so it follows
            // the same ButtonMessage path and guards as a hardware button.
            _ec.SimulateButtonPressed(0, 0);
        }
        #endregion

        /// <summary>
        /// Disposes the simulation timer, when running simulated, and switches to the main menu.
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

        #region hide overlay

        /// <summary>
        /// Dispose event control class used to make a new connection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Not visible anymore
            if (!(bool)e.NewValue)
            {
                // Handlers are removed before Dispose, and the machine is then returned to Idle. A
                // later Activate creates a new EventControl and fires Init again.
                _ec.OnRequest -= Ec_OnRequest;
                _ec.OnButton -= Ec_OnButton;
                _ec.Dispose();

                _stateMachine.Fire(Trigger.Idle);
            }
        }

        #endregion
    }
}
