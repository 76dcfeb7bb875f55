/*
 * Runs a guided alignment workflow for a forward sensor as a Stateless state machine. The steps
 * are vehicle model selection, sensor choice, distance and level setup, four target measurements,
 * and then angle, horizontal and height adjustment. Camera messages from DeviceService are handled
 * according to the current state: each measure state stores one validated reading and advances,
 * while the angle state recomputes its result from live left and right readings on every message.
 * Each state's entry action sets view flags and builds an FLRFLCHtmlAction through SetHtmlAction.
 * StateToIndex and IndexToStates map states to step numbers and back, and the numbering depends on
 * SensorType and CameraSensor. ActivateAsync must run first: it loads vehicle models, resets
 * fields and fires Init, whose exit from Idle subscribes to camera messages.
 */
namespace CALVENIA.CamAligner.Pages.AdasFLRFLC;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CALVENIA.CamAligner.HtmlContainerUtils;
using CALVENIA.CamAligner.HtmlContainerUtils.AdasFLRFLC;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.CamAligner.Sound;
using CALVENIA.CamAligner.VehicleModelData;
using CALVENIA.Math;
using CALVENIA.HomeBase.Interfaces;
using Stateless;
using Stateless.Graph;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Adapter.Models;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Math.Extensions;
using Builder = CallaRio.CameraController.Controller.Api.CameraConfiguration.Builder;

#pragma warning disable 1591

/// <summary>
/// Also serves as IDataErrorInfo for the view, but its indexer only ever reports errors for
/// FloorToRadarDistance.
/// </summary>
internal class AdasFLRFLC_ViewModel : MeasurementFlowViewModelBase<AdasFLRFLC_ViewModel.States, AdasFLRFLC_ViewModel.Trigger>, IDataErrorInfo
{
    /// <summary>
    /// Read once in the constructor; decides whether Next from SelectModel leads to SelectFLRFLC or
    /// SelectFLSLPOS, and which step numbering StateToIndex and IndexToStates use.
    /// </summary>
    public AdasSensorTypes.SensorTypes SensorType { get; set; } // Gets/sets the current value for SensorType

    /// <summary>
    /// Camera and Radar are only passed as labels to FLRFLCHtmlAction.SelectSensor in the two
    /// sensor-selection steps.
    /// </summary>
    public string Camera { get; set; } // Gets/sets the current value for Camera

    public string Radar { get; set; } // Gets/sets the current value for Radar

    /// <summary>
    /// Exit is -1, the same number IndexToStates maps back to Exit; all other states get step
    /// numbers only through StateToIndex.
    /// </summary>
    public enum States
    {
        Idle,
        SelectModel,
        LevelUnit,
        MeasureLeftNear,
        MeasureLeftFar,
        MeasureRightNear,
        MeasureRightFar,
        AdjustAngle,
        AdjustHorizontal,
        AdjustHeightFLC,
        SelectFLRFLC,
        DistanceUnitFLR,
        DistanceUnitFLC,
        AdjustHeightFLR,
        RadarDistance,
        SelectFLSLPOS,
        Exit = -1 
    }

    /// <summary>
    /// Init comes from ActivateAsync, Next and Previous come from the navigation overrides, and
    /// ValueReceived and ButtonPressed come from OnCameraMessage.
    /// </summary>
    public enum Trigger
    {
        Idle,
        Init,
        ButtonPressed,
        ValueReceived,
        Previous,
        Next,
        SensorSelected 
    }

    /// <summary>
    /// HeightColor turns exactly these two heights into "blue" and "yellow". The level step always
    /// uses the blue height.
    /// </summary>
    private const int BlueMarkerHeightMm = 1050;
    private const int YellowMarkerHeightMm = 2000;

    /// <summary>
    /// Holds one reading per measure state, keyed by that state. EnterAdjustAngle reads all four
    /// entries and the sender ids of the two near entries, so AdjustAngle is only valid after
    /// MeasureRightFar has stored its reading. Reset clears it.
    /// </summary>
    private readonly IDictionary<States, CameraDataMessage> _cameraData = new Dictionary<States, CameraDataMessage>();
    /// <summary>
    /// Set by each measure entry action and widened to all four targets in AdjustAngle.
    /// TargetValidation derives the expected side and direction from it.
    /// </summary>
    private TargetType _wantedTargetType;
    /// <summary>
    /// Latest live readings during AdjustAngle, from the cameras that produced the left near and
    /// right near readings. Reset sets both back to null.
    /// </summary>
    private CameraDataMessage _leftAdjustData;
    private CameraDataMessage _rightAdjustData;
    /// <summary>
    /// 11 matches the step count of the camera and FLS_LPOS numberings, and EnterRadarDistance
    /// raises it to 12 for the longer radar path.
    /// </summary>
    private int _noOfButtons = 11;
    /// <summary>
    /// Static, so one table is shared by every instance and replaced wholesale by each
    /// GetConversionValues call.
    /// </summary>
    internal static Dictionary<string, int> ConversionValues;

    /// <summary>
    /// Sensor type, camera and radar labels come from the user control through AdasSensorTypes
    /// before the transitions are configured. The machine starts in Idle.
    /// </summary>
    public AdasFLRFLC_ViewModel(object usercontrol) : base(States.Idle, Trigger.Idle, "main")
    {
        GetSensorTypeInformation(AdasSensorTypes.GetSensorTypeInfoFunc(usercontrol));
        SetupStateMachine();
    }

    /// <summary>
    /// Raises change notification on every assignment, even when the value is unchanged.
    /// </summary>
    public int NoOfButtons {
        get => _noOfButtons;
        set {
            _noOfButtons = value;
            NotifyPropertyChanged(nameof(NoOfButtons));
        }
    }

    private FLRFLCHtmlAction _htmlAction;

    /// <summary>
    /// Notification is skipped only when the same instance is assigned again; any other instance,
    /// even an equal one, notifies.
    /// </summary>
    public FLRFLCHtmlAction HtmlAction {
        get => _htmlAction;
        set {
            if (ReferenceEquals(HtmlAction, value))
            {
                return;
            }

            _htmlAction = value;
            NotifyPropertyChanged(nameof(HtmlAction));
        }
    }

    private bool _showComboBox;
    /// <summary>
    /// Shown by EnterSelectModel for choosing the vehicle model and hidden by every step that shows
    /// the HTML container.
    /// </summary>
    public bool ShowComboBox
    {
        get => _showComboBox;
        set
        {
            if (_showComboBox != value)
            {
                _showComboBox = value;
                NotifyPropertyChanged(nameof(ShowComboBox));
            }
        }
    }

    private bool _showRadar;
    /// <summary>
    /// Shows the floor-to-radar input; it is turned on by EnterRadarDistance and by NoHtmlAction
    /// for the RadarDistance state.
    /// </summary>
    public bool ShowRadar
    {
        get => _showRadar;
        set
        {
            if (_showRadar != value)
            {
                _showRadar = value;
                NotifyPropertyChanged(nameof(ShowRadar));
            }
        }
    }

    private bool _isEnabled;
    /// <summary>
    /// Backed by _isEnabled. It is written by the selection, distance and sensor-choice logic
    /// rather than by the state machine itself.
    /// </summary>
    public bool IsNextEnabled
    {
        get => _isEnabled;
        set
        {
            if (_isEnabled != value)
            {
                _isEnabled = value;
                NotifyPropertyChanged(nameof(IsNextEnabled));
            }
        }
    }

    private bool _cameraSensor;
    /// <summary>
    /// Every assignment enables Next, even an unchanged one, so choosing either sensor in the
    /// selection step unlocks Next. Only a real change notifies. For FLR_FLC the change also
    /// rebuilds ConversionValues, because that numbering shifts by one step on the radar path.
    /// </summary>
    public bool CameraSensor {
        get => _cameraSensor;
        set {
            IsNextEnabled = true;
            if (_cameraSensor == value) {
                return;
            }
            
            _cameraSensor = value;
            NotifyPropertyChanged( nameof( CameraSensor ) );
            if ( SensorType.Equals( AdasSensorTypes.SensorTypes.FLR_FLC ) ) {
                GetConversionValues();
            }
        }
    }

    private bool _isNextVisable;
    /// <summary>
    /// Notifies on every assignment; entry actions set it to false in the measure and adjust steps,
    /// where progress comes from camera clicks instead of Next.
    /// </summary>
    public bool IsNextVisable
    {
        get => _isNextVisable;
        set {
            _isNextVisable = value;
            NotifyPropertyChanged( nameof( IsNextVisable ) );
        }
    }

    private bool _hasRefOOS;
    /// <summary>
    /// Set by EnterSelectModel from whether a reference axle with a numeric OutOfSquare was found.
    /// Together with a chosen model it gates Next in SelectModel.
    /// </summary>
    public bool HasRefOOS
    {
        get => _hasRefOOS;
        set {
            _hasRefOOS = value;
            NotifyPropertyChanged( nameof( HasRefOOS ) );
        }
    }

    /// <summary>
    /// True only when both live adjustment readings exist and both report a target. Until then the
    /// angle step shows 0 and not-OK, and a click does not leave AdjustAngle.
    /// </summary>
    public bool ValidAdjustmentData => _leftAdjustData != null &&
                                       _leftAdjustData.GotTarget &&
                                       _rightAdjustData != null &&
                                       _rightAdjustData.GotTarget;

    private FLRFLCCalculation _calculation;
    /// <summary>
    /// Built once on the first, non-reentry entry into AdjustAngle from the four stored readings.
    /// AdjustHorizontal later reads StartOffsetMeters from it.
    /// </summary>
    public FLRFLCCalculation Calculation
    {
        get => _calculation;
        set {
            _calculation = value;
            NotifyPropertyChanged( nameof( Calculation ) );
        }
    }

    private IMeasureAxle _referenceAxle;
    /// <summary>
    /// Found by EnterSelectModel. Its OutOfSquare is subtracted from the measured angle in
    /// AdjustAngle.
    /// </summary>
    public IMeasureAxle ReferenceAxle
    {
        get => _referenceAxle;
        set {
            _referenceAxle = value;
            NotifyPropertyChanged( nameof( ReferenceAxle ) );
        }
    }

    /// <summary>
    /// Replaced by ActivateAsync with a fresh list, which raises the notification itself because
    /// the private setter does not.
    /// </summary>
    public ObservableCollection<VehicleModelDataEntry> ObservableVehicleModelData { get; private set; }

    private VehicleModelDataEntry _selectedVehicleModelData;
    /// <summary>
    /// Only in SelectModel does the choice drive Next and the preview: both become true only for a
    /// non-null model when HasRefOOS is true. For example, a model with no reference axle leaves
    /// both false. In other states the value is only stored and notified.
    /// </summary>
    public VehicleModelDataEntry SelectedVehicleModelData 
    {
        get => _selectedVehicleModelData;
        set {
            _selectedVehicleModelData = value;
            if ( StateMachine.State == States.SelectModel ) {
                IsNextEnabled = ShouldShowPreviewSteps = value != null && HasRefOOS;
            }
            NotifyPropertyChanged( nameof( SelectedVehicleModelData ) );
        }
    }

    private bool _shouldShowPreviewSteps;
    public bool ShouldShowPreviewSteps
    {
        get => _shouldShowPreviewSteps;
        set {
            _shouldShowPreviewSteps = value;
            NotifyPropertyChanged( nameof( ShouldShowPreviewSteps ) );
        }
    }

    /// <summary>
    /// No object-level error is ever reported; validation happens per property in the indexer.
    /// </summary>
    public string Error => null;

    /// <summary>
    /// Only FloorToRadarDistance is checked. For example, " " returns "string cannot be empty",
    /// "12.5" returns "only numbers &amp; no decimals", and "1250" returns null. Every other
    /// property name returns null.
    /// </summary>
    public string this[string propertyName]
    {
        get
        {
            string result = null;
            switch(propertyName) {                         
                case nameof(FloorToRadarDistance):
                    if ( string.IsNullOrWhiteSpace( FloorToRadarDistance  ) ) {
                        return "string cannot be empty";
                    } else if(int.TryParse(FloorToRadarDistance, out int result1) == false){
                        return "only numbers & no decimals";
                    }
                    break;
            }

            return result;
        }
    }

    private bool _isTruck;
    /// <summary>
    /// Set together with IsBus by EnterRadarDistance from the selected model's VehicleType, and
    /// cleared by Reset.
    /// </summary>
    public bool IsTruck
    {
        get => _isTruck;
        set {
            _isTruck = value;
            NotifyPropertyChanged( nameof( IsTruck ) );
        }
    }

    private bool _isBus;
    public bool IsBus
    {
        get => _isBus;
        set {
            _isBus = value;
            NotifyPropertyChanged( nameof( IsBus ) );
        }
    }

    private int _BoardFloorDistance;
    /// <summary>
    /// Derived from FloorToRadarDistance and shown as the target height in the FLR height step when
    /// the sensor type is FLR_FLC.
    /// </summary>
    public int BoardToFloorDistance
    {
        get => _BoardFloorDistance;
        set {
            _BoardFloorDistance = value;
            NotifyPropertyChanged( nameof( BoardToFloorDistance ) );
        }
    }

    private string _floorToRadarDistance;
    /// <summary>
    /// A whole number also updates BoardToFloorDistance as the number minus 700, clamped to at
    /// least 100, and enables Next. For example, "1250" gives 550, and "750" gives 50, which is
    /// raised to 100. Unparsable text, including the empty string, disables Next and leaves
    /// BoardToFloorDistance unchanged.
    /// </summary>
    public string FloorToRadarDistance
    {
        get => _floorToRadarDistance;
        set {
            _floorToRadarDistance = value;
            if (int.TryParse(_floorToRadarDistance, out int result))
            {
                BoardToFloorDistance = result - 700;
                if (BoardToFloorDistance < 100)
                {
                    BoardToFloorDistance = 100;
                }
                IsNextEnabled = true;
            }
            else 
            {
                IsNextEnabled = false;
            }
            NotifyPropertyChanged(nameof(FloorToRadarDistance));
        }
    }

    /// <summary>
    /// Unit label appended to the distance and height texts built in SetHtmlAction.
    /// </summary>
    public string LengthUnit => Lenght.GetLengthUnitLabel(LenghtUnit.Millimeter);

    private double AdjustedAngleDeg { get; set; }
    /// <summary>
    /// The angle counts as acceptable only strictly inside ±0.3: 0.25 passes, while 0.3 and -0.3
    /// fail.
    /// </summary>
    private bool AdjustedAngleOk => System.Math.Abs(AdjustedAngleDeg) < 0.3;
    /// <summary>
    /// Filled by EnterAdjustHorizontal from Calculation.StartOffsetMeters multiplied by 100.
    /// </summary>
    private double AdjustToHorizontalPosCm { get; set; }
    private double AdjustToHeightPosMm { get; set; }

    /// <summary>
    /// Wires every state's transitions and entry actions. Previous leads straight to Exit from
    /// every working state rather than back one step.
    /// </summary>
    private void SetupStateMachine()
    {
        // Camera messages are handled only outside Idle: leaving Idle subscribes the handler, and
        // re-entering Idle removes it.
        StateMachine.Configure(States.Idle)
            .Permit(Trigger.Init, States.SelectModel)
            .OnEntry(UnSubscribeCameraFeeds)
            .OnExit(SubscribeCameraFeeds);

        // Next branches on SensorType, and only FLR_FLC and FLS_LPOS have a permitted destination.
        StateMachine.Configure(States.SelectModel)
            .Permit(Trigger.Idle, States.Idle)
            .PermitIf(Trigger.Next, States.SelectFLRFLC, () => SensorType.Equals(AdasSensorTypes.SensorTypes.FLR_FLC))
            .PermitIf( Trigger.Next, States.SelectFLSLPOS, () => SensorType.Equals( AdasSensorTypes.SensorTypes.FLS_LPOS ) )
            .Permit(Trigger.Previous, States.Exit)
            .Ignore(Trigger.ButtonPressed)
            .Ignore(Trigger.ValueReceived)
            .Ignore(Trigger.Init)
            .OnEntry( EnterSelectModel );

        // On FLR_FLC, choosing the radar inserts the RadarDistance step before the radar distance
        // unit; choosing the camera goes straight to DistanceUnitFLC.
        StateMachine.Configure( States.SelectFLRFLC )
            .Permit( Trigger.Idle, States.Idle )
            .Permit( Trigger.Previous, States.Exit )
            .PermitIf( Trigger.Next, States.RadarDistance, () => CameraSensor.Equals( false ))
            .PermitIf( Trigger.Next, States.DistanceUnitFLC, () => CameraSensor.Equals( true ) )
            .OnEntry( SelectFLRFLC );

        // On FLS_LPOS there is no RadarDistance step: the chosen sensor leads directly to its
        // distance-unit state.
        StateMachine.Configure( States.SelectFLSLPOS )
            .Permit( Trigger.Idle, States.Idle )
            .Permit( Trigger.Previous, States.Exit )
            .PermitIf( Trigger.Next, States.DistanceUnitFLR, () => CameraSensor.Equals( false ) )
            .PermitIf( Trigger.Next, States.DistanceUnitFLC, () => CameraSensor.Equals( true ) )
            .OnEntry( SelectedFLSLPOS );

        // Leads on to DistanceUnitFLR, so the radar path on FLR_FLC is one step longer than the
        // camera path.
        StateMachine.Configure( States.RadarDistance )
            .Permit( Trigger.Idle, States.Idle )
            .Permit( Trigger.Previous, States.Exit )
            .Permit( Trigger.Next, States.DistanceUnitFLR )
            .OnEntry( EnterRadarDistance );

        StateMachine.Configure(States.DistanceUnitFLR)
            .Permit(Trigger.Idle, States.Idle)
            .Permit(Trigger.Next, States.LevelUnit)
            .Permit(Trigger.Previous, States.Exit)
            .Ignore(Trigger.ButtonPressed)
            .Ignore(Trigger.ValueReceived)
            .Ignore(Trigger.Init)
            .OnEntry(EnterDistanceUnitRadar);

        StateMachine.Configure( States.DistanceUnitFLC )
            .Permit( Trigger.Idle, States.Idle )
            .Permit( Trigger.Next, States.LevelUnit )
            .Permit( Trigger.Previous, States.Exit )
            .Ignore( Trigger.ButtonPressed )
            .Ignore( Trigger.ValueReceived )
            .Ignore( Trigger.Init )
            .OnEntry( EnterDistanceUnitCamera );

        StateMachine.Configure( States.LevelUnit )
            .Permit( Trigger.Idle, States.Idle )
            .Permit( Trigger.Next, States.MeasureLeftNear )
            .Permit( Trigger.Previous, States.Exit )
            .Ignore( Trigger.ButtonPressed )
            .Ignore( Trigger.ValueReceived )
            .Ignore( Trigger.Init )
            .OnEntry( EnterLevelUnit );

        // The four measure states ignore Next and advance only on ValueReceived, which
        // OnCameraMessage fires after a valid click on the expected target, in the order left
        // near, left far, right near, right far.
        StateMachine.Configure(States.MeasureLeftNear)
            .Permit(Trigger.Idle, States.Idle)
            .Permit(Trigger.ValueReceived, States.MeasureLeftFar)
            .Permit(Trigger.Previous, States.Exit)
            .Ignore(Trigger.ButtonPressed)
            .Ignore(Trigger.Next)
            .Ignore(Trigger.Init)
            .OnEntry(EnterLeftNear);

        StateMachine.Configure(States.MeasureLeftFar)
            .Permit(Trigger.Idle, States.Idle)
            .Permit(Trigger.ValueReceived, States.MeasureRightNear)
            .Permit(Trigger.Previous, States.Exit)
            .Ignore(Trigger.ButtonPressed)
            .Ignore(Trigger.Next)
            .Ignore(Trigger.Init)
            .OnEntry(EnterLeftFar);

        StateMachine.Configure(States.MeasureRightNear)
            .Permit(Trigger.Idle, States.Idle)
            .Permit(Trigger.ValueReceived, States.MeasureRightFar)
            .Permit(Trigger.Previous, States.Exit)
            .Ignore(Trigger.ButtonPressed)
            .Ignore(Trigger.Next)
            .Ignore(Trigger.Init)
            .OnEntry(EnterRightNear);

        StateMachine.Configure(States.MeasureRightFar)
            .Permit(Trigger.Idle, States.Idle)
            .Permit(Trigger.ValueReceived, States.AdjustAngle)
            .Permit(Trigger.Previous, States.Exit)
            .Ignore(Trigger.ButtonPressed)
            .Ignore(Trigger.Next)
            .Ignore(Trigger.Init)
            .OnEntry(EnterRightFar);

        // PermitReentry lets each ValueReceived re-run EnterAdjustAngle to refresh the angle.
        // ButtonPressed moves on to AdjustHorizontal.
        StateMachine.Configure(States.AdjustAngle)
            .Permit(Trigger.Idle, States.Idle)
            .Permit(Trigger.ButtonPressed, States.AdjustHorizontal)
            .PermitReentry(Trigger.ValueReceived)
            .Permit(Trigger.Previous, States.Exit)
            .Ignore(Trigger.Next)
            .Ignore(Trigger.Init)
            .OnEntry(EnterAdjustAngle);

        // A click here leads to the height step that matches the chosen sensor.
        StateMachine.Configure(States.AdjustHorizontal)
            .Permit(Trigger.Idle, States.Idle)
            .Permit(Trigger.Previous, States.Exit)
            .PermitIf(Trigger.ButtonPressed, States.AdjustHeightFLC, () => CameraSensor.Equals(true))
            .PermitIf(Trigger.ButtonPressed, States.AdjustHeightFLR, () => CameraSensor.Equals(false))
            .Ignore(Trigger.ValueReceived)
            .Ignore(Trigger.Next)
            .Ignore(Trigger.Init)
            .OnEntry(EnterAdjustHorizontal);

        // Both height steps end the flow: Next and Previous both go to Exit.
        StateMachine.Configure(States.AdjustHeightFLC)
            .Permit(Trigger.Idle, States.Idle)
            .Permit(Trigger.Next, States.Exit)
            .Permit(Trigger.Previous, States.Exit)
            .Ignore(Trigger.ButtonPressed)
            .Ignore(Trigger.ValueReceived)
            .Ignore(Trigger.Init)
            .OnEntry( EnterAdjustBoardHeight );

        StateMachine.Configure(States.AdjustHeightFLR)
            .Permit(Trigger.Idle, States.Idle)
            .Permit(Trigger.Next, States.Exit)
            .Permit(Trigger.Previous, States.Exit)
            .Ignore(Trigger.ButtonPressed)
            .Ignore(Trigger.ValueReceived)
            .Ignore(Trigger.Init)
            .OnEntry(EnterAdjustBoardHeight);

        // Entering Exit removes the camera handler and hands control back through Exit().
        StateMachine.Configure(States.Exit)
            .Permit(Trigger.Idle, States.Idle)
            .OnEntry(OnExit);

        // Only outside Release mode is every transition logged to the console and the state graph
        // written as DOT text to StateMachineUMLs/AdasFLRFLC.txt.
        if (Global.CurrentRunMode == Global.RunMode.Release)
        {
            return;
        }

        StateMachine.OnTransitioned(t => Console.WriteLine( $"{SensorType}, OnTransitioned: {t.Source} -> {t.Destination} via {t.Trigger}({string.Join(", ", t.Parameters)})" ) );
        var graph = UmlDotGraph.Format(StateMachine.GetInfo());
        Directory.CreateDirectory("StateMachineUMLs");
        File.WriteAllText("StateMachineUMLs/AdasFLRFLC.txt", graph);
    }

    /// <summary>
    /// Called by ActivateAsync before Init. Clearing FloorToRadarDistance disables Next, but the
    /// later CameraSensor assignment enables it again; EnterSelectModel then disables it once more.
    /// Setting CameraSensor to true also rebuilds ConversionValues for FLR_FLC when it was false.
    /// </summary>
    private void Reset()
    {
        IsNextVisable = false;
        ShouldShowPreviewSteps = false;
        IsHtmlContainerActive = false;
        _wantedTargetType = default(TargetType);
        _cameraData.Clear();
        _leftAdjustData = null;
        _rightAdjustData = null;
        FloorToRadarDistance = string.Empty;
        BoardToFloorDistance = 0;
        ShowRadar = false;
        NoOfButtons = 11;
        CameraSensor = true;
        IsBus = false;
        IsTruck = false;
    }

    /// <summary>
    /// Prefers a reference axle from the after frame whose OutOfSquare is a number, and falls back
    /// to the before frame. Next stays disabled until the SelectedVehicleModelData setter enables
    /// it.
    /// </summary>
    private void EnterSelectModel()
    {
        ReferenceAxle = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter.Axles.FirstOrDefault( x => x.ReferenceAxle && !double.IsNaN( x.OutOfSquare ) );
        if ( ReferenceAxle == null ) {
            ReferenceAxle = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.Axles.FirstOrDefault( x => x.ReferenceAxle && !double.IsNaN( x.OutOfSquare ) );
        }

        IsNextVisable = true;
        IsNextEnabled = false;
        HasRefOOS = ReferenceAxle != null;
        IsHtmlContainerActive = false;
        ShowComboBox = true;
        ShowRadar = false;
    }

    /// <summary>
    /// Next stays disabled until a CameraSensor assignment enables it. SelectedFLSLPOS below does
    /// the same for the FLS_LPOS path.
    /// </summary>
    public void SelectFLRFLC()
    {
        ShowComboBox = false;
        IsHtmlContainerActive = true;
        IsNextVisable = true;
        IsNextEnabled = false;
        SetHtmlAction();
    }

    public void SelectedFLSLPOS()
    {
        ShowComboBox = false;
        IsHtmlContainerActive = true;
        IsNextVisable = true;
        IsNextEnabled = false;
        SetHtmlAction();
    }

    /// <summary>
    /// Assigning "0" runs the FloorToRadarDistance setter: 0 - 700 is clamped to 100 and Next
    /// becomes enabled. Reading the model's Type requires a selected model. SetHtmlAction then also
    /// runs NoHtmlAction, which switches to the radar input layout.
    /// </summary>
    public void EnterRadarDistance()
    {
        FloorToRadarDistance = "0";
        ShowComboBox = false;
        ShowRadar = true;
        IsHtmlContainerActive = false;
        NoOfButtons = 12;
        IsNextVisable = true;
        IsBus = SelectedVehicleModelData.Type == VehicleType.Bus;
        IsTruck = SelectedVehicleModelData.Type == VehicleType.Truck;
        SetHtmlAction();
    }

    /// <summary>
    /// Shared by both height states; SetHtmlAction picks the camera or radar variant from the
    /// current state.
    /// </summary>
    public void EnterAdjustBoardHeight()
    {
        IsHtmlContainerActive = true;
        SetHtmlAction();
    }

    /// <summary>
    /// Without a chosen model the step fires Previous, which leads to Exit, and builds no HTML
    /// action.
    /// </summary>
    private void EnterDistanceUnitCamera()
    {
        if (SelectedVehicleModelData == null)
        {
            StateMachine.FireAsync(Trigger.Previous);
            return;
        }
        IsHtmlContainerActive = true;
        IsNextVisable = true;
        NoOfButtons = 11;
        SetHtmlAction();
    }

    /// <summary>
    /// Unlike the camera variant, the container and Next flags are set before the null check, so
    /// they stay set even when Previous is fired.
    /// </summary>
    private void EnterDistanceUnitRadar()
    {
        IsHtmlContainerActive = true;
        IsNextVisable = true;

        if (SelectedVehicleModelData == null)
        {
            StateMachine.FireAsync(Trigger.Previous);
            return;
        }

        SetHtmlAction();
    }

    private void EnterLevelUnit()
    {
        IsHtmlContainerActive = true;
        IsNextVisable = true;
        SetHtmlAction();
    }

    /// <summary>
    /// Each measure entry records the wanted target and applies a rule-target configuration without
    /// a sender id. The four entries differ only in target type and flag set.
    /// </summary>
    private void EnterLeftNear()
    {
        _wantedTargetType = TargetType.LeftNear;
        DeviceService.ApplyCameraConfiguration(new Builder().WithDefault().WithCameraRuleTargets(true, false, true, false, true, true).Build());
        IsHtmlContainerActive = true;
        IsNextVisable = false;
        SetHtmlAction();
    }

    /// <summary>
    /// Same pattern as EnterLeftNear, for the left far target.
    /// </summary>
    private void EnterLeftFar()
    {
        _wantedTargetType = TargetType.LeftFar;
        DeviceService.ApplyCameraConfiguration(new Builder().WithDefault().WithCameraRuleTargets(false, true, true, false, true, true).Build());
        IsHtmlContainerActive = true;
        IsNextVisable = false;
        SetHtmlAction();
    }

    /// <summary>
    /// Same pattern as EnterLeftNear, for the right near target.
    /// </summary>
    private void EnterRightNear()
    {
        _wantedTargetType = TargetType.RightNear;
        DeviceService.ApplyCameraConfiguration(new Builder().WithDefault().WithCameraRuleTargets(true, false, false, true, true, true).Build());
        IsHtmlContainerActive = true;
        IsNextVisable = false;
        SetHtmlAction();
    }

    /// <summary>
    /// Same pattern as EnterLeftNear, for the right far target, which is the last reading
    /// EnterAdjustAngle needs.
    /// </summary>
    private void EnterRightFar()
    {
        _wantedTargetType = TargetType.RightFar;
        DeviceService.ApplyCameraConfiguration(new Builder().WithDefault().WithCameraRuleTargets(false, true, false, true, true, true).Build());
        IsHtmlContainerActive = true;
        IsNextVisable = false;
        SetHtmlAction();
    }

    /// <summary>
    /// On the first entry, each of the two cameras, identified by the sender ids of the left near
    /// and right near readings, gets its own configuration, and Calculation is built from the four
    /// stored readings. On reentry with both live readings valid, the angle is the computed angle
    /// in degrees minus the reference axle's converted OutOfSquare. For example, 1.2 minus 0.9
    /// gives 0.3, which is not OK. Invalid readings keep the old angle, but the display falls back
    /// to 0.
    /// </summary>
    private void EnterAdjustAngle(StateMachine<States, Trigger>.Transition transition)
    {
        if (!transition.IsReentry)
        {
            _wantedTargetType = TargetType.LeftNear | TargetType.LeftFar | TargetType.RightNear | TargetType.RightFar;
            int ledSenderId = _cameraData[States.MeasureLeftNear].SenderId;
            int redSenderId = _cameraData[States.MeasureRightNear].SenderId;
            DeviceService.ApplyCameraConfiguration(
                new Builder().WithDefault().WithCameraRuleTargets(false, true, true, false, true, true).Build(),
                ledSenderId);
            DeviceService.ApplyCameraConfiguration(
                new Builder().WithDefault().WithCameraRuleTargets(false, true, false, true, true, true).Build(),
                redSenderId);
            IsNextVisable = false;
            Calculation = new FLRFLCCalculation(
                _cameraData[States.MeasureLeftNear],
                _cameraData[States.MeasureLeftFar],
                _cameraData[States.MeasureRightNear],
                _cameraData[States.MeasureRightFar]);
        }

        if (transition.IsReentry && Calculation != null && ValidAdjustmentData)
        {
            var adjustedAngleRad = Calculation.AdjustedAngle(_leftAdjustData, _rightAdjustData, double.NaN);
            var adjustedAngleDeg = adjustedAngleRad.ToDegreesFromRad();
            var referenceAxleOosDeg = ReferenceAxle.OutOfSquare.ToDegreesFromMmm();
            var result = adjustedAngleDeg - referenceAxleOosDeg;
            AdjustedAngleDeg = result;
        }
        IsHtmlContainerActive = true;
        SetHtmlAction();
    }

    /// <summary>
    /// For example, a StartOffsetMeters of 0.125 is shown as 12.5 cm.
    /// </summary>
    private void EnterAdjustHorizontal()
    {
        IsNextVisable = false;
        AdjustToHorizontalPosCm = Calculation.StartOffsetMeters * 100;
        IsHtmlContainerActive = true;
        SetHtmlAction();
    }

    private void EnterAdjustHeight()
    {
        UnSubscribeCameraFeeds();
        IsNextVisable = false;
        AdjustToHeightPosMm = SelectedVehicleModelData.HeightMm;
        IsHtmlContainerActive = true;
        SetHtmlAction();
    }

    /// <summary>
    /// Removes the camera handler before handing control back through the base Exit().
    /// </summary>
    private void OnExit()
    {
        UnSubscribeCameraFeeds();
        Exit();
    }
    /// <summary>
    /// Also resets the camera configuration to the default. Removing a handler that is not attached
    /// has no effect, so entering Idle after Exit is harmless.
    /// </summary>
    private void UnSubscribeCameraFeeds()
    {
        DeviceService.CameraMessage -= OnCameraMessage;
        DeviceService.ApplyCameraConfiguration(new Builder().WithDefault().Build());
    }

    /// <summary>
    /// Adds the handler once each time Idle is left, and resets the camera configuration to the
    /// default.
    /// </summary>
    private void SubscribeCameraFeeds()
    {
        DeviceService.CameraMessage += OnCameraMessage;
        DeviceService.ApplyCameraConfiguration(new Builder().WithDefault().Build());
    }

    /// <summary>
    /// In the measure states, only a valid click on the expected target is stored under the current
    /// state and advances the flow. In AdjustAngle, a message updates the left or right live
    /// reading by sender id; a fresh click with both readings valid fires ButtonPressed, and
    /// anything else re-enters the state to recompute. In AdjustHorizontal, any fresh click moves
    /// on. Messages in other states are ignored.
    /// </summary>
    private void OnCameraMessage(object sender, CameraMessage e)
    {
        switch (StateMachine.State)
        {
            case States.MeasureLeftNear:
            case States.MeasureLeftFar:
            case States.MeasureRightNear:
            case States.MeasureRightFar:
                if (ValidClick(e))
                {
                    _cameraData[StateMachine.State] = e.ParsedData;
                    Player.Beep();
                    StateMachine.Fire(Trigger.ValueReceived);
                }
                break;
            case States.AdjustAngle:
                if (e.Id == _cameraData[States.MeasureLeftNear].SenderId)
                {
                    _leftAdjustData = e.ParsedData;
                }
                else if (e.Id == _cameraData[States.MeasureRightNear].SenderId)
                {
                    _rightAdjustData = e.ParsedData;
                }

                if (ValidAdjustmentData && e.ParsedData.Misc.Clicked && e.ParsedData.Misc.ButtonStateChanged)
                {
                    Player.Beep();
                    StateMachine.Fire(Trigger.ButtonPressed);
                }
                else
                {
                    StateMachine.Fire(Trigger.ValueReceived);
                }
                break;
            case States.AdjustHorizontal:
                if (e.ParsedData.Misc.Clicked && e.ParsedData.Misc.ButtonStateChanged)
                {
                    Player.Beep();
                    StateMachine.Fire(Trigger.ButtonPressed);
                }
                break;
        }
    }

    /// <summary>
    /// Requires both Clicked and ButtonStateChanged, so a held button counts only once, and the
    /// target must match the wanted side and direction.
    /// </summary>
    private bool ValidClick(CameraMessage message)
    {
        return message.ParsedData.Misc.Clicked && message.ParsedData.Misc.ButtonStateChanged && TargetValidation( message.ParsedData.T );
    }

    /// <summary>
    /// The side is Left when the wanted type has a left flag and Right otherwise. The direction is
    /// Front when it has a front flag and Back otherwise. The reported target must match both.
    /// </summary>
    private bool TargetValidation( TargetData target )
    {
        var side = _wantedTargetType.HasLeft() ? Side.Left : Side.Right;
        var direction = _wantedTargetType.HasFront() ? Direction.Front : Direction.Back;
        var sideBool = target.Target.Side() == side;
        return target.Target.Direction() == direction & sideBool;
    }

    /// <summary>
    /// The combo-box layout applies when the base ViewState is SelectModel. The RadarDistance
    /// branch, chosen by the parameter, hides the HTML container and shows the radar input with 12
    /// buttons.
    /// </summary>
    private void NoHtmlAction(States viewState)
    {
        if (ViewState.Equals(States.SelectModel))
        {
            IsHtmlContainerActive = false;
            ShowComboBox = true;
            ShowRadar = false;
        }
        if (viewState.Equals(States.RadarDistance))
        {
            ShowComboBox = false;
            ShowRadar = true;
            IsHtmlContainerActive = false;
            NoOfButtons = 12;
        }
    }

    private void SetHtmlAction()
    {
        SetHtmlAction(StateMachine.State);
    }

    /// <summary>
    /// Used both by entry actions for the live state and by SetHtmlPreview for other steps. Every
    /// case except LevelUnit, AdjustAngle and AdjustHorizontal reads the selected model. States
    /// with no case, such as Idle and Exit, leave HtmlAction unchanged.
    /// </summary>
    private void SetHtmlAction(States viewState)
    {
        switch (viewState)
        {
            // For example, a model DistanceMm of 1500 produces the text "1500 ±50" followed by the
            // unit label.
            case States.DistanceUnitFLC:
                HtmlAction = FLRFLCHtmlAction.Distance(
                    SelectedVehicleModelData.Type,
                    DistanceReferenceType.WheelAdapter,
                    $"{SelectedVehicleModelData.DistanceMm} ±50{LengthUnit}");
                break;
            // FLR_FLC measures from the vehicle front with a fixed 1000, while FLS_LPOS uses the
            // wheel adapter and the model's distance.
            case States.DistanceUnitFLR:
                if (SensorType.Equals(AdasSensorTypes.SensorTypes.FLR_FLC))
                {
                    HtmlAction = FLRFLCHtmlAction.Distance(
                                SelectedVehicleModelData.Type,
                                DistanceReferenceType.VehicleFront,
                                $"1000" + LengthUnit);
                }
                else
                {
                    HtmlAction = FLRFLCHtmlAction.Distance(
                                SelectedVehicleModelData.Type,
                                DistanceReferenceType.WheelAdapter,
                                $"{SelectedVehicleModelData.DistanceMm} ±50{LengthUnit}");
                }
                
                break;
            case States.LevelUnit:
                // 1050 is below 1500, so the low marker is displayed, and it maps to "blue".
                HtmlAction = FLRFLCHtmlAction.LevelUnit(DisplayLowMarker(BlueMarkerHeightMm), HeightColor(BlueMarkerHeightMm));
                break;
            case States.MeasureLeftNear:
                HtmlAction = FLRFLCHtmlAction.MeasureTarget(SelectedVehicleModelData.Type, Side.Left, CameraTarget.Near);
                break;
            case States.MeasureLeftFar:
                HtmlAction = FLRFLCHtmlAction.MeasureTarget(SelectedVehicleModelData.Type, Side.Left, CameraTarget.Far);
                break;
            case States.MeasureRightNear:
                HtmlAction = FLRFLCHtmlAction.MeasureTarget(SelectedVehicleModelData.Type, Side.Right, CameraTarget.Near);
                break;
            case States.MeasureRightFar:
                HtmlAction = FLRFLCHtmlAction.MeasureTarget(SelectedVehicleModelData.Type, Side.Right, CameraTarget.Far);
                break;
            // Until both live readings are valid, the step shows 0 and not-OK instead of a stale
            // angle.
            case States.AdjustAngle:
                HtmlAction = ValidAdjustmentData
                                  ? FLRFLCHtmlAction.AdjustAngle(AdjustedAngleDeg, AdjustedAngleOk)
                                  : FLRFLCHtmlAction.AdjustAngle(0d, false);
                break;
            case States.AdjustHorizontal:
                HtmlAction = FLRFLCHtmlAction.AdjustHorizontal(AdjustToHorizontalPosCm);
                break;
            // For example, a model height of 2000 gives no low marker and "yellow", while 1200
            // gives a low marker and "white".
            case States.AdjustHeightFLC:
                HtmlAction = FLRFLCHtmlAction.SetHeightCamera(
                    SelectedVehicleModelData.Type,
                    DisplayLowMarker(SelectedVehicleModelData.HeightMm),
                    HeightColor(SelectedVehicleModelData.HeightMm),
                    SelectedVehicleModelData.HeightMm,
                    0, 
                    "mm");
                break;
            // FLR_FLC shows the BoardToFloorDistance derived from the floor-to-radar input, for
            // example 550. Other sensor types show a fixed text.
            case States.AdjustHeightFLR:
                if (SensorType.Equals(AdasSensorTypes.SensorTypes.FLR_FLC))
                {
                    HtmlAction = FLRFLCHtmlAction.SetHeightRadar(SelectedVehicleModelData.Type, "#005599", $"{BoardToFloorDistance}" + LengthUnit);
                }
                else
                {
                    HtmlAction = FLRFLCHtmlAction.SetHeightRadar(SelectedVehicleModelData.Type, "#005599", $"100 ± 50" + LengthUnit);
                }
                break;
            case States.SelectFLRFLC:
                HtmlAction = FLRFLCHtmlAction.SelectSensor(SelectedVehicleModelData.Type, Camera, Radar);
                break;
            case States.SelectFLSLPOS:
                HtmlAction = FLRFLCHtmlAction.SelectSensor( SelectedVehicleModelData.Type, Camera, Radar );
                break;
            // Builds the distance action and then switches to the radar input layout, which hides
            // the HTML container.
            case States.RadarDistance:
                HtmlAction = FLRFLCHtmlAction.Distance(
                    SelectedVehicleModelData.Type,
                    DistanceReferenceType.VehicleFront,
                    $"1000" + LengthUnit);
                NoHtmlAction(viewState);
                break;
            case States.SelectModel:
                NoHtmlAction(viewState);
                break;
        }
    }

    /// <summary>
    /// Only exact matches are colored, so 1051 returns "white".
    /// </summary>
    private string HeightColor(int heightMm)
    {
        switch (heightMm)
        {
            case BlueMarkerHeightMm:
                return "blue";
            case YellowMarkerHeightMm:
                return "yellow";
            default:
                return "white";
        }
    }

    /// <summary>
    /// For example, 1499 returns true and 1500 returns false.
    /// </summary>
    private bool DisplayLowMarker(int heightMm)
    {
        return heightMm < 1500;
    }

    /// <summary>
    /// The Next transition is started without being awaited, and a completed task is returned at
    /// once.
    /// </summary>
    protected override Task NextStepAsync(object obj)
    {
        StateMachine.FireAsync(Trigger.Next);
        return Task.CompletedTask;
    }

    /// <summary>
    /// Shows another step's content without firing any transition. The HTML container is off only
    /// for the SelectModel preview.
    /// </summary>
    protected override void SetHtmlPreview(States viewState)
    {
        IsHtmlContainerActive = viewState != States.SelectModel;
        SetHtmlAction( viewState );
    }

    /// <summary>
    /// Returns the 1-based step number of a state for the current sensor type and sensor choice,
    /// and -1 for any state outside that path, including Idle and Exit. The camera numbering on
    /// FLR_FLC runs 1 to 11.
    /// </summary>
    protected override int StateToIndex(States state)
    {
        if (SensorType == AdasSensorTypes.SensorTypes.FLR_FLC)
        {
            if (CameraSensor.Equals(true))
            {
                switch (state)
                {
                    case States.SelectModel:
                        return 1;
                    case States.SelectFLRFLC:
                        return 2;
                    case States.DistanceUnitFLC:
                        return 3;
                    case States.LevelUnit:
                        return 4;
                    case States.MeasureLeftNear:
                        return 5;
                    case States.MeasureLeftFar:
                        return 6;
                    case States.MeasureRightNear:
                        return 7;
                    case States.MeasureRightFar:
                        return 8;
                    case States.AdjustAngle:
                        return 9;
                    case States.AdjustHorizontal:
                        return 10;
                    case States.AdjustHeightFLC:
                        return 11;
                    default:
                        return -1;
                }
            }

            // On the FLR_FLC radar path, RadarDistance takes step 3 and pushes every later step up
            // by one, ending at 12, which matches NoOfButtons 12.
            switch (state)
            {
                case States.SelectModel:
                    return 1;
                case States.SelectFLRFLC:
                    return 2;
                case States.RadarDistance:
                    return 3;
                case States.DistanceUnitFLR:
                    return 4;
                case States.LevelUnit:
                    return 5;
                case States.MeasureLeftNear:
                    return 6;
                case States.MeasureLeftFar:
                    return 7;
                case States.MeasureRightNear:
                    return 8;
                case States.MeasureRightFar:
                    return 9;
                case States.AdjustAngle:
                    return 10;
                case States.AdjustHorizontal:
                    return 11;
                case States.AdjustHeightFLR:
                    return 12;
                default:
                    return -1;
            }
        }
        else
        {
            // FLS_LPOS uses one numbering for both sensors: both distance units share 3 and both
            // height states share 11.
            switch (state)
            {
                case States.SelectModel:
                    return 1;
                case States.SelectFLSLPOS:
                    return 2;
                case States.DistanceUnitFLR:
                    return 3;
                case States.DistanceUnitFLC:
                    return 3;
                case States.LevelUnit:
                    return 4;
                case States.MeasureLeftNear:
                    return 5;
                case States.MeasureLeftFar:
                    return 6;
                case States.MeasureRightNear:
                    return 7;
                case States.MeasureRightFar:
                    return 8;
                case States.AdjustAngle:
                    return 9;
                case States.AdjustHorizontal:
                    return 10;
                case States.AdjustHeightFLC:
                    return 11;
                case States.AdjustHeightFLR:
                    return 11;
                default:
                    return -1;
            }
        }
    }

    /// <summary>
    /// The inverse of StateToIndex. For example, on FLR_FLC index 4 is LevelUnit with the camera
    /// and DistanceUnitFLR with the radar. Index 0 gives Idle and -1 gives Exit.
    /// </summary>
    protected override States IndexToStates(int index)
    {
        if (SensorType.Equals(AdasSensorTypes.SensorTypes.FLR_FLC))
        {
            switch (index)
            {
                case 0:
                    return States.Idle;
                case 1:
                    return States.SelectModel;
                case 2: //For selecting FLR/FLC
                    return States.SelectFLRFLC;
                case 3:
                    if (CameraSensor.Equals(true))
                    {
                        return States.DistanceUnitFLC;
                    }
                    else if (CameraSensor.Equals(false))
                    {
                        return States.RadarDistance;
                    }
                    break;
                case 4:
                    if (CameraSensor.Equals(false))
                    {
                        return States.DistanceUnitFLR;
                    }
                    else if (CameraSensor.Equals(true))
                    {
                        return States.LevelUnit;
                    }
                    break;
                case 5:
                    if (CameraSensor.Equals(false))
                    {
                        return States.LevelUnit;
                    }
                    else if (CameraSensor.Equals(true))
                    {
                        return States.MeasureLeftNear;
                    }
                    break;
                case 6:
                    if (CameraSensor.Equals(false))
                    {
                        return States.MeasureLeftNear;
                    }
                    else if (CameraSensor.Equals(true))
                    {
                        return States.MeasureLeftFar;
                    }
                    break;
                case 7:
                    if (CameraSensor.Equals(false))
                    {
                        return States.MeasureLeftFar;
                    }
                    else if (CameraSensor.Equals(true))
                    {
                        return States.MeasureRightNear;
                    }
                    break;
                case 8:
                    if (CameraSensor.Equals(false))
                    {
                        return States.MeasureRightNear;
                    }
                    else if (CameraSensor.Equals(true))
                    {
                        return States.MeasureRightFar;
                    }
                    break;
                case 9:
                    if (CameraSensor.Equals(false))
                    {
                        return States.MeasureRightFar;
                    }
                    else if (CameraSensor.Equals(true))
                    {
                        return States.AdjustAngle;
                    }
                    break;
                case 10:
                    if (CameraSensor.Equals(false))
                    {
                        return States.AdjustAngle;
                    }
                    else if (CameraSensor.Equals(true))
                    {
                        return States.AdjustHorizontal;
                    }
                    break;
                case 11:
                    if (CameraSensor.Equals(false))
                    {
                        return States.AdjustHorizontal;
                    }
                    else if (CameraSensor.Equals(true))
                    {
                        return States.AdjustHeightFLC;
                    }
                    break;
                // Index 12 exists only on the radar path, but with the camera selected it returns
                // the last camera step.
                case 12:
                    if (CameraSensor.Equals(false))
                    {
                        return States.AdjustHeightFLR;
                    }
                    else if (CameraSensor.Equals(true))
                    {
                        return States.AdjustHeightFLC;
                    }
                    break;
                case -1:
                    return States.Exit;
            }
        }
        else
        {
            // On FLS_LPOS, only steps 3 and 11 depend on the chosen sensor.
            switch (index)
            {
                case 0:
                    return States.Idle;
                case 1:
                    return States.SelectModel;
                case 2: //For selecting FLC/FLS&LPOS
                    return States.SelectFLSLPOS;
                case 3:
                    if (CameraSensor.Equals(true))
                    {
                        return States.DistanceUnitFLC;
                    }
                    else if (CameraSensor.Equals(false))
                    {
                        return States.DistanceUnitFLR;
                    }
                    break;
                case 4:
                    return States.LevelUnit;
                case 5:
                    return States.MeasureLeftNear;
                case 6:
                    return States.MeasureLeftFar;
                case 7:
                    return States.MeasureRightNear;
                case 8:
                    return States.MeasureRightFar;
                case 9:
                    return States.AdjustAngle;
                case 10:
                    return States.AdjustHorizontal;
                case 11:
                    if (CameraSensor.Equals(true))
                    {
                        return States.AdjustHeightFLC;
                    }
                    else if (CameraSensor.Equals(false))
                    {
                        return States.AdjustHeightFLR;
                    }
                    break;
                case -1:
                    return States.Exit;
            }
        }

        // Reached for any index without a case, for example 13, or 12 when the sensor type is not
        // FLR_FLC.
        throw new ArgumentOutOfRangeException(nameof(index), index, "State not defined");
    }

    /// <summary>
    /// Maps every States name to its step number through StateToIndex, so the table reflects
    /// SensorType and CameraSensor at call time. For example, on FLR_FLC "LevelUnit" maps to 4 with
    /// the camera and to 5 with the radar. States outside the path map to -1.
    /// </summary>
    public void GetConversionValues()
    {
        if (ConversionValues != null) 
        {
            ConversionValues.Clear();
        }

        ConversionValues = Enum.GetValues(typeof(States))
            .Cast<States>()
            .ToDictionary(state => state.ToString(), StateToIndex);
    }

    /// <summary>
    /// The order matters: the conversion table and model list are built, the selection is cleared
    /// and fields are reset before Init moves Idle to SelectModel. Reset may change CameraSensor,
    /// which rebuilds the table for FLR_FLC. Finally a help bookmark is set for the sensor type.
    /// </summary>
    public override async Task ActivateAsync()
    {
        await base.ActivateAsync();
        GetConversionValues();
        ObservableVehicleModelData = new ObservableCollection<VehicleModelDataEntry>(
            VehicleModelDataHandler.GetVehicleModelDataList());
        NotifyPropertyChanged(nameof(ObservableVehicleModelData));
        SelectedVehicleModelData = null;
        if (Global.CurrentRunMode == Global.RunMode.Debug) 
        {
            Console.WriteLine( $"{SensorType}_Activate: currentState-> {StateMachine.State}" );
        }
        Reset();
        await StateMachine.FireAsync(Trigger.Init);

        switch (SensorType) {
            case AdasSensorTypes.SensorTypes.FLR_FLC:
                Global.HelpSystemService.SetBookmark( CamAlignerBookMark.ADAS_FLR_FLC01 );
                break;
            case AdasSensorTypes.SensorTypes.FLS_LPOS:
                Global.HelpSystemService.SetBookmark( CamAlignerBookMark.ADAS_LPOS_FLS01 );
                break;
        }
    }

    /// <summary>
    /// Copies the sensor type and the camera and radar labels; the constructor calls it before
    /// configuring the state machine.
    /// </summary>
    public void GetSensorTypeInformation(AdasSensorTypes.SensorTypeInformation sensorTypeInfo)
    {
        SensorType = sensorTypeInfo.SensorType;
        Camera = sensorTypeInfo.Camera;
        Radar = sensorTypeInfo.Radar;
    }

    /// <summary>
    /// Previous goes to Exit from every working state, so this leaves the workflow instead of
    /// stepping back.
    /// </summary>
    protected override Task PreviousStepAsync(object obj)
    {
        return StateMachine.FireAsync(Trigger.Previous);
    }

    /// <summary>
    /// Both height steps share one instruction text. States without a case, such as Idle and Exit,
    /// get an empty string.
    /// </summary>
    protected override string FetchInstruction(States state)
    {
        switch (state)
        {
            case States.SelectModel:
                return Language.CA_LPOS_HelpTexts_11;
            case States.SelectFLRFLC:
                return Language.CA_FLRFLC_HelpTexts_1;
            case States.SelectFLSLPOS:
                return Language.CA_FLS_LPOS_HelpText_1;
            case States.DistanceUnitFLC:
                return Language.CA_FLRFLC_HelpTexts_2;
            case States.DistanceUnitFLR:
                return Language.CA_FLRFLC_HelpTexts_3;
            case States.LevelUnit:
                return Language.CA_LPOS_HelpTexts_2;
            case States.MeasureLeftNear:
                return Language.CA_LPOS_HelpTexts_4;
            case States.MeasureLeftFar:
                return Language.CA_LPOS_HelpTexts_3;
            case States.MeasureRightNear:
                return Language.CA_LPOS_HelpTexts_6;
            case States.MeasureRightFar:
                return Language.CA_LPOS_HelpTexts_5;
            case States.AdjustAngle:
                return Language.CA_LPOS_HelpTexts_7;
            case States.AdjustHorizontal:
                return Language.CA_LPOS_HelpTexts_8;
            case States.AdjustHeightFLC:
                return Language.CA_FLRFLC_HelpTexts_4;
            case States.AdjustHeightFLR:
                return Language.CA_FLRFLC_HelpTexts_4;
            case States.RadarDistance:
                return Language.CA_RadarDistance_FLR;
            default:
                return string.Empty;
        }
    }
}
