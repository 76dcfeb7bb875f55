/*
 * Runs a guided multi-axle toe and camber measurement in which every selected axle is read on both
 * sides, the vehicle is rolled, and the axles are read again so the two sets of readings can be
 * combined into compensated results. A Stateless state machine sets the step order, and each entry
 * handler sets up the cameras and the panel flags. Camera messages arrive in
 * DeviceServiceOnCameraMessage, which saves clicked readings in the pre-roll or post-roll data
 * controller, keyed by axle number, side and click type, and then fires Next. On entry to
 * ShowResult, CalculateResults pairs the two sets of readings per axle to build Results, and
 * SaveBeforeAsync or SaveAfterAsync writes them into the vehicle frames. ActivateAsync must run
 * first: it resets state, builds the axle list and fires Init, and the camera subscription lasts
 * from leaving Idle until Idle is entered again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CALVENIA.CamAligner.Controls;
using CALVENIA.CamAligner.HtmlContainerUtils;
using CALVENIA.CamAligner.HtmlContainerUtils.MultiRoll;
using CALVENIA.CamAligner.HtmlContainerUtils.ToeCamberRoll;
using CALVENIA.CamAligner.Pages.MainPage;
using CALVENIA.CamAligner.Pages.MultiRoll.Models;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.CamAligner.Sound;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.cs;
using CALVENIA.Utilities;
using CallaRio.CameraController.Adapter.Calculations;
using CallaRio.CameraController.Adapter.Calculations.Models;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Math.Core.Structs;
using CallaRio.CameraController.Math.Extensions;
using VectorAxle;
using CALVENIA.CamAligner.Persistence;
using System.Collections.ObjectModel;
using VectorAxleList;
using Limit = CALVENIA.Utilities.Limit;
using static VectorAxleList.camAxleList;
using System.Printing;
using CallaRio.CameraController.Adapter.Enums;
using Stateless;

namespace CALVENIA.CamAligner.Pages.MultiRoll
{
    using Math = System.Math;

    /// <summary>
    /// View model for the multi-roll page, built on the shared measurement-flow base with this
    /// class's own States and Trigger enums and starting in Idle. Flow state lives in private
    /// fields that ResetValues restores at every activation, and the UI reads the bindable
    /// properties that ApplyState sets per state.
    /// </summary>
    public class MultiRollPage_ViewModel : MeasurementFlowViewModelBase<MultiRollPage_ViewModel.States, MultiRollPage_ViewModel.Trigger>
    {

        #region members
        /// <summary>
        /// Seconds the roll reading must stay inside RollLimitDegrees without a break before the
        /// roll states fire Next; the check runs only when a message arrives, so Next fires on the
        /// first message after more than 3 seconds.
        /// </summary>
        private const int WithinLimitsRollTimeSeconds = 3;

        /// <summary>
        /// Becomes true on leaving RollVehicle. From then on, measure states save into the
        /// post-roll controller, ref-block states go through HandlePostRollRefBlockMessage, and
        /// ref-block entry no longer turns the red LED on.
        /// </summary>
        private bool _haveRolled;
        /// <summary>
        /// Set in ActivateAsync from the vehicle criteria, before UpdateAxleList reads it. It picks
        /// the frame-yaw reference in CalculateResults, skips the axle-reference recalculation when
        /// saving and limits deselection of the last axle.
        /// </summary>
        private bool _isVan;
        
        /// <summary>
        /// Filled in UpdateAxleList for vans only and overwritten for each axle, so after the loop
        /// it holds the value for the last axle of the last frame.
        /// </summary>
        private bool _lastAxleHaveMeasurements;
        /// <summary>
        /// Result of the last beta-limit check on a post-roll ref-block reading; the LEDs are
        /// reconfigured only when a new result differs from it.
        /// </summary>
        private bool _wasLastMessageValidRef;
        /// <summary>
        /// False until the LED rule has been applied in the current post-roll ref-block step, so
        /// the first message always sets the LEDs even when its result matches the stale
        /// _wasLastMessageValidRef.
        /// </summary>
        private bool _hasAppliedLedRule;

        /// <summary>
        /// DateTime.MinValue means the roll reading is not inside the limits right now; any other
        /// value is when the current in-limit stretch began.
        /// </summary>
        private DateTime _rollWithinLimitsTime;
        
        /// <summary>
        /// Upper bound for the forward axle walk in GetNextAxleIndex; it starts at 4 and
        /// UpdateAxles replaces it with the total axle count, selected or not.
        /// </summary>
        private int _numberOfAxles = 4;
        
        /// <summary>
        /// Direction of the axle walk, either +1 (up to _numberOfAxles) or -1 (down to
        /// _firstActiveAxle); it flips on every side change and is set back to 1 when the roll
        /// starts.
        /// </summary>
        private int _stepSize = 1;
        /// <summary>
        /// Lower bound for the backward axle walk, as a one-based axle number.
        /// </summary>
        private int _firstActiveAxle = 1;
        /// <summary>
        /// SenderId of the camera whose stored reading seeded the roll controller; the roll states
        /// ignore messages from other cameras. -1 until a roll state is entered.
        /// </summary>
        private int _rollCameraId = -1;

        /// <summary>
        /// Created on entry to RollVehicle or RollVehicleBack from a stored pre-roll reading. Its
        /// DegreesRolled feeds both the roll display and the compensation in
        /// GetCompensatedToeCamberModel, so results need a roll to have happened in this session.
        /// </summary>
        private RollController _rollController;
        private MultiRollMeasurementResult _measurementResult;
        private bool _isClearingResults;
        
        /// <summary>
        /// Readings taken before the roll (and in AlignCamera), looked up by one-based axle number,
        /// side (true for right) and click type.
        /// </summary>
        private readonly MultiRollDataController _preRollDataController = new MultiRollDataController();
        /// <summary>
        /// Readings taken after the roll, with the same keys as the pre-roll controller;
        /// CalculateResults pairs the two per axle and side.
        /// </summary>
        private readonly MultiRollDataController _postRollDataController = new MultiRollDataController();

        private ToeCamberRollHtmlAction _centerAction;
        private IMeasureAxle _centerAxle;
        private bool _centerViewActive;
        private int _noOfButtons;
        private List<MeasuredAxleData> _results;
        /// <summary>
        /// Zero-based axle index to whether that axle is measured. The walk reads it with
        /// CurrentAxle - 1 because CurrentAxle is one-based, and it must hold an entry for every
        /// axle before UpdateAxles or GetNextAxleIndex run.
        /// </summary>
        private Dictionary<int, bool> _selectedMap;


        private AxleListItem _currentAxleInList;
        private List<AxleInfo> _axleInfos;
        private bool _rightHandDrive;
        private MultiRollHtmlActions _htmlAction;
        private bool _isNextButtonEnabled;
        private bool _isNextButtonVisible;
        private bool _isLeftHtmlContainerActive;
        private bool _isSelectAxlesActive;
        private bool _isAxleListActive;
        private bool _isRollActive;
        private bool _isResultTableActive;
        private bool _showCamera;
        private CameraBeam _cameraBeam;
        /// <summary>
        /// Rebuilt by UpdateAxleList with one item per axle across all before-frames, in frame then
        /// axle order.
        /// </summary>
        public ObservableCollection<AxleListItem> AxleList { get; } =  new ObservableCollection<AxleListItem>();
        /// <summary>
        /// One-based number of the axle being measured; 0 after a reset, so the first forward walk
        /// begins at axle 1.
        /// </summary>
        private int _currentAxle;
        /// <summary>
        /// Side now being read; true means right. It is part of the key for every saved reading.
        /// </summary>
        private bool _measuringSideRight;
        private bool _moveFinished;
        private string _rollVehicleText;
        private double _fontSize;
        /// <summary>
        /// 180 minus the absolute degrees rolled, so it approaches 0 as the roll nears half a turn
        /// in either direction.
        /// </summary>
        private double _rollNumber;
        private bool _showOffset;
        private bool _isSaveBeforeVisible;
        private AxleListItem _referenceAxle;

        #endregion
        #region props

        /// <summary>
        /// Static map from each state's name to its step number from StateToIndex. It is shared by
        /// all instances and rebuilt in the constructor and in ActivateAsync, because the numbering
        /// depends on the rollback setting and the drive side of the current order.
        /// </summary>
        internal static Dictionary<string, int> ConversionValues;

        public MultiRollMeasurementResult MeasurementResult
        {
            get { return _measurementResult; }
            set
            {
                _measurementResult = value;
                NotifyPropertyChanged(nameof(MeasurementResult));
            }
        }

        public bool IsClearingResults
        {
            get { return _isClearingResults; }
            set
            {
                _isClearingResults = value;
                NotifyPropertyChanged(nameof(IsClearingResults));
            }
        }

        public ToeCamberRollHtmlAction CenterAction
        {
            get { return _centerAction; }
            set
            {
                _centerAction = value;
                NotifyPropertyChanged(nameof(CenterAction));
            }
        }

        public IMeasureAxle CenterAxle
        {
            get { return _centerAxle; }
            set
            {
                _centerAxle = value;
                NotifyPropertyChanged(nameof(CenterAxle));
            }
        }

        public bool CenterViewActive
        {
            get { return _centerViewActive; }
            set
            {
                _centerViewActive = value;
                NotifyPropertyChanged(nameof(CenterViewActive));
            }
        }


        public int NoOfButtons
        {
            get { return _noOfButtons; }
            set { _noOfButtons = value;
                NotifyPropertyChanged(nameof(NoOfButtons));
            }
        }

        public List<MeasuredAxleData> Results
        {
            get { return _results; }
            set
            {
                _results = value;
                NotifyPropertyChanged(nameof(Results));
            }
        }

        public Dictionary<int, bool> SelectedMap
        {
            get { return _selectedMap; }
            set
            {
                _selectedMap = value;
                NotifyPropertyChanged(nameof(SelectedMap));
            }
        }

        /// <summary>
        /// Setting an item flips the Selected flag of each AxleList entry equal to it; SelectedMap
        /// is not touched here and no change notification is raised for this property.
        /// </summary>
        public AxleListItem CurrentAxleInList
        {
            get => _currentAxleInList;
            set
            {
                _currentAxleInList = value;
                foreach (AxleListItem axleListItem in AxleList)
                {
                    if (axleListItem == _currentAxleInList)
                    {
                        axleListItem.Selected = !axleListItem.Selected;
                    }
                }
            }
        }

        public List<AxleInfo> Axles
        {
            get { return _axleInfos; }
            set
            {
                _axleInfos = value;
                NotifyPropertyChanged(nameof(Axles));
            }
        }

        public bool RightHandDrive
        {
            get { return _rightHandDrive; }
            set
            {
                _rightHandDrive = value;
                NotifyPropertyChanged(nameof(RightHandDrive));
            }
        }

        /// <summary>
        /// Returns early when the value is unchanged, so re-entering a state with the same action
        /// raises no notification.
        /// </summary>
        public MultiRollHtmlActions HtmlAction
        {
            get { return _htmlAction; }
            set
            {
                if (HtmlAction == value) return;
                _htmlAction = value;
                NotifyPropertyChanged(nameof(HtmlAction));
            }
        }

        public bool IsNextButtonEnabled
        {
            get => _isNextButtonEnabled;
            set
            {
                _isNextButtonEnabled = value;
                NotifyPropertyChanged(nameof(IsNextButtonEnabled));
            }
        }

        public bool IsNextButtonVisible
        {
            get => _isNextButtonVisible;
            private set
            {
                _isNextButtonVisible = value;
                NotifyPropertyChanged(nameof(IsNextButtonVisible));
            }
        }

        public bool IsLeftHtmlContainerActive
        {
            get { return _isLeftHtmlContainerActive; }
            set
            {
                _isLeftHtmlContainerActive = value;
                NotifyPropertyChanged(nameof(IsLeftHtmlContainerActive));
            }
        }

        /// <summary>
        /// Shares its backing value with the base class's IsHtmlContainerActive rather than keeping
        /// a field of its own.
        /// </summary>
        public bool IsRightHtmlContainerActive
        {
            get { return IsHtmlContainerActive; }
            set
            {
                IsHtmlContainerActive = value;
                NotifyPropertyChanged(nameof(IsRightHtmlContainerActive));
            }
        }

        public bool IsSelectAxlesActive
        {
            get { return _isSelectAxlesActive; }
            set
            {
                _isSelectAxlesActive = value;
                NotifyPropertyChanged(nameof(IsSelectAxlesActive));
            }
        }

        public bool IsAxleListActive
        {
            get { return _isAxleListActive; }
            set
            {
                _isAxleListActive = value;
                NotifyPropertyChanged(nameof(IsAxleListActive));
            }
        }

        public bool IsRollActive
        {
            get { return _isRollActive; }
            set
            {
                _isRollActive = value;
                NotifyPropertyChanged(nameof(IsRollActive));
            }
        }

        public bool IsResultTableActive
        {
            get { return _isResultTableActive; }
            set
            {
                _isResultTableActive = value;
                NotifyPropertyChanged(nameof(IsResultTableActive));
            }
        }

        public bool ShowCamera
        {
            get { return _showCamera; }
            set
            {
                _showCamera = value;
                NotifyPropertyChanged(nameof(ShowCamera));
            }
        }

        public CameraBeam CameraDirection
        {
            get { return _cameraBeam; }
            set
            {
                _cameraBeam = value;
                NotifyPropertyChanged(nameof(CameraDirection));
            }
        }

        public int CurrentAxle
        {
            get { return _currentAxle; }
            set
            {
                _currentAxle = value;
                NotifyPropertyChanged(nameof(CurrentAxle));
            }
        }

        public bool MeasuringSideRight
        {
            get { return _measuringSideRight; }
            set
            {
                _measuringSideRight = value;
                NotifyPropertyChanged(nameof(MeasuringSideRight));
            }
        }

        /// <summary>
        /// Writing true fires Trigger.MoveFinished at once and clears the field again, so bindings
        /// always read false afterwards. Only MoveRightCamera and MoveLeftCamera permit that
        /// trigger, which returns them to their side's front measurement for the new CurrentAxle.
        /// Writing false, as ResetValues does, fires nothing.
        /// </summary>
        public bool MoveFinished
        {
            get => _moveFinished;
            set
            {
                _moveFinished = value;
                if (_moveFinished)
                {
                    StateMachine.Fire(Trigger.MoveFinished);
                    _moveFinished = false;
                }

                NotifyPropertyChanged(nameof(MoveFinished));
            }
        }

        public string RollVehicleText
        {
            get { return _rollVehicleText; }
            set
            {
                _rollVehicleText = value;
                NotifyPropertyChanged(nameof(RollVehicleText));
            }
        }

        public double FontSize
        {
            get { return _fontSize; }
            set { _fontSize = value;
                NotifyPropertyChanged(nameof(FontSize));
            }
        }

        public double RollNumber
        {
            get { return _rollNumber; }
            set
            {
                _rollNumber = value;
                NotifyPropertyChanged(nameof(RollNumber));
            }
        }

        public bool ShowOffset
        {
            get { return _showOffset; }
            set { _showOffset = value;
                NotifyPropertyChanged(nameof(ShowOffset));
            }
        }

        /// <summary>
        /// Also raises IsSaveAfterVisible, because that getter is computed from this flag.
        /// </summary>
        public bool IsSaveBeforeVisible
        {
            get { return _isSaveBeforeVisible; }
            set
            {
                _isSaveBeforeVisible = value;
                NotifyPropertyChanged(nameof(IsSaveBeforeVisible)); 
                NotifyPropertyChanged("IsSaveAfterVisible");
            }
        }

        public AxleListItem ReferenceAxle
        {
            get => _referenceAxle;
            set => _referenceAxle = value;
        }

        /// <summary>
        /// True only while save-before is shown and every result has a before-axle TotalToe that is
        /// a number. For example, if one of three results has a NaN before TotalToe, the answer is
        /// false. Results must be set whenever IsSaveBeforeVisible is true.
        /// </summary>
        public bool IsSaveAfterVisible
        {
            get
            {
                if (IsSaveBeforeVisible)
                {
                    return Results.All(x => !double.IsNaN(x.BeforeAxle.TotalToe));
                }
                else
                {
                    return false;
                }
            }
        }

        #endregion
        /// <summary>
        /// SetupStateMachine runs first so StateToIndex and the triggers are ready. SelectedMap
        /// must exist before ResetValues, which clears it. Building ConversionValues here already
        /// reads the current order through StateToIndex.
        /// </summary>
        public MultiRollPage_ViewModel() : base(States.Idle, Trigger.Idle, "main") {
            SetupStateMachine();
            
            ConversionValues = Enum.GetValues(typeof(States)).Cast<States>().ToDictionary(state => state.ToString(), StateToIndex);

            SelectedMap = new Dictionary<int, bool>();

            ResetValues();

        }

        /// <summary>
        /// Puts every flow field and panel flag back to its starting value: forward walk from axle
        /// 0 with a bound of 4, both data controllers empty, no roll, no roll timer and no LED rule
        /// applied. Setting MoveFinished to false fires no trigger.
        /// </summary>
        private void ResetValues()
        {
            FontSize = 20;
            CurrentAxle = 0;
            _stepSize = 1;
            _numberOfAxles = 4;
            _firstActiveAxle = 1;

            ShowOffset = true;

            _preRollDataController.ClearData();
            _postRollDataController.ClearData();
            _haveRolled = false;
            _rollWithinLimitsTime = DateTime.MinValue;
            _wasLastMessageValidRef = false;
            _hasAppliedLedRule = false;

            IsAxleListActive = true;
            IsRollActive = false;
            IsSelectAxlesActive = false;
            IsResultTableActive = false;
            MoveFinished = false;
            IsSaveBeforeVisible = false;

            CameraDirection = CameraBeam.NoBeam;
            SelectedMap.Clear();
        }


        /// <summary>
        /// Configures every state and its transitions. Entry handlers do the work of each step, and
        /// several of them fire further triggers themselves, so one Next can pass through more than
        /// one state.
        /// </summary>
        private void SetupStateMachine()
        {
            // The camera subscription follows Idle: it is removed on entering Idle and added on
            // leaving it, so camera messages are handled only while the flow runs.
            StateMachine.Configure(States.Idle)
                .PermitReentry(Trigger.Idle)
                .PermitIf(Trigger.Init, States.SelectAxles)
                .OnEntry(StopCameras)
                .OnExit(StartCameras);
            

            // Next goes to the right-front measurement for left-hand drive and to the left-front
            // one for right-hand drive; re-entry is guarded for an empty selection. NextStepAsync
            // returns before firing Next with no axle selected, so in practice one of the side
            // guards is the one that passes. Trigger.RollBackProcedure takes the rollback path
            // through AlignCamera.
            StateMachine.Configure(States.SelectAxles)
                .Permit(Trigger.RollBackProcedure, States.AlignCamera)
                .PermitIf(Trigger.Next, States.MeasureRightFront, () => Global.DbHandler.CurrentOrder.Vehicle.RightHandDrive.Equals(false))
                .PermitIf(Trigger.Next, States.MeasureLeftFront, () => Global.DbHandler.CurrentOrder.Vehicle.RightHandDrive.Equals(true))
                .PermitReentryIf(Trigger.Next, () => !HasMinimumAxlesSelected())
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(EnterSelectAxles)
                .OnExit(ExitSelectAxles);

            // Each side goes through front reading, rear reading and ref-block reading, then the
            // camera-move state. Every Next here comes from a saved click in
            // DeviceServiceOnCameraMessage.
            StateMachine.Configure(States.MeasureRightFront)
                .Permit(Trigger.Next, States.MeasureRightRear)
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(EnterMeasureRightFront);

            StateMachine.Configure(States.MeasureRightRear)
                .Permit(Trigger.Next, States.MeasureRightRefBlock)
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(EnterMeasureRightRear);

            StateMachine.Configure(States.MeasureRightRefBlock)
                .Permit(Trigger.Next, States.MoveRightCamera)
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(EnterMeasureRightRefBlock);

            // The entry handler decides what happens next: it fires ChangeSide, StartAdjust or
            // Finished, or moves CurrentAxle on and waits for MoveFinished from the UI. Next is
            // ignored so that a Next arriving during the move does not change state.
            StateMachine.Configure(States.MoveRightCamera)
                .Permit(Trigger.MoveFinished, States.MeasureRightFront)
                .Permit(Trigger.ChangeSide, States.MeasureLeftFront)
                .Permit(Trigger.Finished, States.ShowResult)
                .Permit(Trigger.StartAdjust, States.RollVehicle)
                .Permit(Trigger.Idle, States.Idle)
                .Ignore(Trigger.Next)
                .OnEntry(EnterMoveRightCamera);

            StateMachine.Configure(States.MeasureLeftFront)
                .Permit(Trigger.Next, States.MeasureLeftRear)
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(EnterMeasureLeftFront);

            StateMachine.Configure(States.MeasureLeftRear)
                .Permit(Trigger.Next, States.MeasureLeftRefBlock)
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(EnterMeasureLeftRear);

            StateMachine.Configure(States.MeasureLeftRefBlock)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.Next, States.MoveLeftCamera)
                .OnEntry(EnterMeasureLeftRefBlock);

            // Mirror of MoveRightCamera for the left side; ChangeSide leads to the right-front
            // measurement.
            StateMachine.Configure(States.MoveLeftCamera)
                .Permit(Trigger.MoveFinished, States.MeasureLeftFront)
                .Permit(Trigger.Finished, States.ShowResult)
                .Permit(Trigger.ChangeSide, States.MeasureRightFront)
                .Permit(Trigger.StartAdjust, States.RollVehicle)
                .Permit(Trigger.Idle, States.Idle)
                .Ignore(Trigger.Next)
                .OnEntry(EnterMoveLeftCamera);

            // After the roll, Next goes to the side that measured second before the roll (left for
            // left-hand drive), which keeps the camera on the side where the roll ended. Leaving
            // sets _haveRolled.
            StateMachine.Configure(States.RollVehicle)
                .PermitIf(Trigger.Next, States.MeasureLeftFront, () => Global.DbHandler.CurrentOrder.Vehicle.RightHandDrive.Equals(false))
                .PermitIf(Trigger.Next, States.MeasureRightFront, () => Global.DbHandler.CurrentOrder.Vehicle.RightHandDrive.Equals(true))
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(EnterRollVehicle)
                .OnExit(ExitRollVehicle);

            // Rollback path only: one front reading here is stored as a pre-roll reading, and
            // RollVehicleBack then uses it to track the roll.
            StateMachine.Configure(States.AlignCamera)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.Next, States.RollVehicleBack)
                .OnEntry(EnterAlignCamera);

            // After rolling back, Next starts the normal measurement on the same side that
            // SelectAxles would pick. _haveRolled stays false, so those readings still count as
            // pre-roll.
            StateMachine.Configure(States.RollVehicleBack)
                .PermitIf(Trigger.Next, States.MeasureRightFront, () => Global.DbHandler.CurrentOrder.Vehicle.RightHandDrive.Equals(false))
                .PermitIf(Trigger.Next, States.MeasureLeftFront, () => Global.DbHandler.CurrentOrder.Vehicle.RightHandDrive.Equals(true))
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(EnterRollVehicleBack)
                .OnExit(ExitRollVehicleBack);

            // Results are computed on entry. Next goes back to Idle, which also removes the camera
            // subscription.
            StateMachine.Configure(States.ShowResult)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.Next, States.Idle)
                .OnEntry(EnterShowResult)
                .OnExit(Exit);

            // Outside release run mode, the configured graph is written in DOT format to
            // StateMachineUMLs/MultiRoll_UMLGraph.txt, relative to the working directory,
            // replacing any earlier file.
            if (Global.CurrentRunMode == Global.RunMode.Release)
                return;
            var x = Stateless.Graph.UmlDotGraph.Format(StateMachine.GetInfo());
            Directory.CreateDirectory("StateMachineUMLs");
            File.WriteAllText("StateMachineUMLs/MultiRoll_UMLGraph.txt", x);
        }
        

        /// <summary>
        /// Marks the roll as done so the following readings go to the post-roll controller and
        /// ref-block states use the beta-limit handling.
        /// </summary>
        private void ExitRollVehicle()
        {
            IsClearingResults = true;
            _haveRolled = true;
        }

        /// <summary>
        /// Reads the configuration flag that adds AlignCamera and RollVehicleBack before the normal
        /// flow; it also switches the step numbering to nine steps.
        /// </summary>
        private bool RollBackProcedure()
        {
            return Global.HomeBaseConfiguration.Rollback;
        }

        private void StartCameras()
        {
            DeviceService.CameraMessage += DeviceServiceOnCameraMessage;
        }

        private void StopCameras()
        {
            DeviceService.CameraMessage -= DeviceServiceOnCameraMessage;
        }

        /// <summary>
        /// Click type is part of the key under which readings are stored. AlignCamera shares Front
        /// with the front states, which is why EnterRollVehicleBack looks up a Front reading.
        /// Ref-block, move and roll states use All, so EnterRollVehicle finds the ref-block
        /// reading.
        /// </summary>
        private ClickType GetCurrentClickType()
        {
            switch (StateMachine.State)
            {
                case States.MeasureRightFront:
                case States.MeasureLeftFront:
                case States.AlignCamera:
                    return ClickType.Front;
                case States.MeasureRightRear:
                case States.MeasureLeftRear:
                    return ClickType.Rear;
                default:
                    return ClickType.All;
            }
        }

        /// <summary>
        /// Routes each camera message by the current state. Measure states save one clicked reading
        /// and advance, roll states track degrees rolled and advance after a steady in-limit
        /// stretch, and move states ignore messages.
        /// </summary>
        private void DeviceServiceOnCameraMessage(object sender, CameraMessage e)
        {
            switch (StateMachine.State)
            {
                case States.MeasureRightRefBlock:
                case States.MeasureLeftRefBlock:
                {
                    // After the roll, a ref-block reading has to match its pre-roll counterpart
                    // before the flow may move on.
                    if (_haveRolled)
                    {
                        HandlePostRollRefBlockMessage(e);
                    }
                    else
                    {
                        if (!IsValidClick(e.ParsedData))
                            return;
                    
                        // Before the roll, a ref-block click is saved without the GotTarget check
                        // that the wheel-target states apply.
                        MeasurementResult = _preRollDataController.SaveMessage(e.ParsedData, CurrentAxle, MeasuringSideRight, GetCurrentClickType());
                        Player.Beep();
                        StateMachine.Fire(Trigger.Next);
                    }
                    break;
                }
                case States.MeasureRightFront:
                case States.MeasureRightRear:
                case States.MeasureLeftFront:
                case States.MeasureLeftRear:
                {
                    // Messages without a detected target or without a fresh click are dropped, so
                    // nothing is saved and the state stays put.
                    if (!e.ParsedData.GotTarget)
                        return;
                    if (!IsValidClick(e.ParsedData))
                        return;
                    // The same state saves into a different controller depending on whether the
                    // roll has happened, so each axle and side gets a before and an after reading
                    // under the same key.
                    if (_haveRolled)
                        MeasurementResult = _postRollDataController.SaveMessage(e.ParsedData, CurrentAxle,
                            MeasuringSideRight, GetCurrentClickType());
                    else
                    {
                        MeasurementResult = _preRollDataController.SaveMessage(e.ParsedData, CurrentAxle, MeasuringSideRight, GetCurrentClickType());
                    }

                    Player.Beep();
                    StateMachine.Fire(Trigger.Next);
                    break;
                }
                case States.RollVehicle:
                {
                    // Only the camera that supplied the seed reading can drive the roll, because
                    // the roll controller was built from that camera's message.
                    if (e.Id != _rollCameraId)
                    {
                        return;
                    }

                    _rollController?.UpdateRoll(e.ParsedData);
                    // For example, DegreesRolled of 177 or -178 gives 3 or 2, which lies inside
                    // the ±5 limit, while 90 gives 90, which lies outside. With no roll controller
                    // the value is 180.
                    RollNumber = 180 - Math.Abs(_rollController?.DegreesRolled ?? 0);
                    if (RollLimitDegrees.IsWithin(RollNumber))
                    {
                        // The first in-limit message starts the timer; later in-limit messages
                        // keep the original start time.
                        if (_rollWithinLimitsTime == DateTime.MinValue)
                        {
                            _rollWithinLimitsTime = DateTime.Now;
                        }
                        // Next fires only after the value has stayed inside the limit for more
                        // than WithinLimitsRollTimeSeconds; any out-of-limit message in between
                        // has reset the timer.
                        if ((DateTime.Now - _rollWithinLimitsTime).TotalSeconds > WithinLimitsRollTimeSeconds)
                        {
                            Player.Beep();
                            StateMachine.Fire(Trigger.Next);
                        }
                    }
                    else
                    {
                        // Leaving the limit restarts the whole hold time.
                        _rollWithinLimitsTime = DateTime.MinValue;
                    }
                    break;   
                }
                case States.AlignCamera:
                {
                    if (!e.ParsedData.GotTarget)
                        return;
                    if (!IsValidClick(e.ParsedData))
                        return;
                    // The alignment reading goes to the pre-roll controller under the current axle
                    // and side with click type Front, where EnterRollVehicleBack later finds it.
                    MeasurementResult = _preRollDataController.SaveMessage(e.ParsedData, CurrentAxle, MeasuringSideRight, GetCurrentClickType());
                    Player.Beep();
                    StateMachine.Fire(Trigger.Next);
                    break;
                }
                // Same rule as RollVehicle: ±5 around half a turn, held for more than 3 seconds.
                // Here early breaks replace the nested branches.
                case States.RollVehicleBack:
                {
                    if (e.Id != _rollCameraId)
                    {
                        break;
                    }
                    
                    _rollController?.UpdateRoll(e.ParsedData);
                    RollNumber = 180 - Math.Abs(_rollController?.DegreesRolled ?? 0);
                    if (!RollLimitDegrees.IsWithin(RollNumber))
                    {
                         _rollWithinLimitsTime = DateTime.MinValue;
                        break;
                    }
                    if (_rollWithinLimitsTime == DateTime.MinValue)
                        _rollWithinLimitsTime = DateTime.Now;
                    
                    if (!((DateTime.Now - _rollWithinLimitsTime).TotalSeconds > WithinLimitsRollTimeSeconds))
                        break;
                    
                    Player.Beep();
                    StateMachine.Fire(Trigger.Next);
                    break;
                }
                // While the camera is being moved, messages are ignored; the step ends only
                // through MoveFinished.
                case States.MoveRightCamera:
                    break;
                case States.MoveLeftCamera:
                    break;
            }
        }

        /// <summary>
        /// Compares the live reading with the pre-roll reading stored for the same axle, side and
        /// click type through WithinBetaLimit, and shows the result on the LEDs: red off with the
        /// external green on when inside, red on when not. The LEDs are reconfigured only when the
        /// result changes or on the first message of the step. A clicked reading is saved with its
        /// result either way, but Next fires only when the reading is inside the limit.
        /// </summary>
        private void HandlePostRollRefBlockMessage(CameraMessage e)
        {
            var resp = _rollController.WithinBetaLimit(e.ParsedData, _preRollDataController.GetMessage(CurrentAxle, MeasuringSideRight, GetCurrentClickType()));
            if (resp != _wasLastMessageValidRef || !_hasAppliedLedRule)
            {
                DeviceService.ApplyCameraConfiguration(
                    new CameraConfiguration.Builder()
                        .WithRedLedState(resp ? RedLedBehaviour.Off : RedLedBehaviour.On)
                        .WithExternalGreenLedControl(true, resp)
                        .Build());
                _wasLastMessageValidRef = resp;
                _hasAppliedLedRule = true;
            }
            
            // LED feedback updates on every message, while saving needs a fresh click, so the
            // operator can watch the LEDs before confirming.
            if (!IsValidClick(e.ParsedData))
                return;
            
            MeasurementResult =
                _postRollDataController.SaveMessage(e.ParsedData, CurrentAxle, MeasuringSideRight, GetCurrentClickType(), resp);
            Player.Beep();
            // An out-of-limit click is stored but the step stays, so a later click can replace it.
            if (!resp)
                return;

            // Before leaving, the red LED is turned off and external green control is released,
            // and both tracking flags are cleared so the next post-roll ref-block step applies its
            // LED rule from scratch.
            DeviceService.ApplyCameraConfiguration(new CameraConfiguration.Builder()
                .WithRedLedState(RedLedBehaviour.Off)
                .WithExternalGreenLedControl(false, false)
                .Build());

            _wasLastMessageValidRef = false;
            _hasAppliedLedRule = false;
            StateMachine.Fire(Trigger.Next);
        }

        /// <summary>
        /// Both flags must be set; a message that reports a click without a change of button state
        /// is ignored.
        /// </summary>
        private bool IsValidClick(CameraDataMessage message)
        {
            return message.Misc.Clicked && message.Misc.ButtonStateChanged;
        }
        
        /// <summary>
        /// Measurement starts on the right side for left-hand drive and on the left for right-hand
        /// drive, matching the SelectAxles transitions.
        /// </summary>
        private void EnterSelectAxles()
        {
            MeasuringSideRight = !Global.DbHandler.CurrentOrder.Vehicle.RightHandDrive;
            
            SetHtmlAction(StateMachine.State);
            ApplyState(StateMachine.State);
        }
        
        /// <summary>
        /// Builds each wheel's model from its front and rear readings for the axle and returns the
        /// midpoint of the two wheel positions. GetRollFrameData uses it as an axle centre.
        /// </summary>
        private Vector3D GetAxleCenterPositionFromRollData(int axleNo, MultiRollDataController rollData)
        {
            var lt = rollData.GetMessage(axleNo, false, ClickType.Front);
            var lr = rollData.GetMessage(axleNo, false, ClickType.Rear);
            var rt = rollData.GetMessage(axleNo, true, ClickType.Front);
            var rr = rollData.GetMessage(axleNo, true, ClickType.Rear);
            var leftWheel = ToeCamberCalculator.CalculateToeCamber(lt, lr, 0);
            var rightWheel = ToeCamberCalculator.CalculateToeCamber(rt, rr, 0);

            return leftWheel.Position.FindMidPoint(rightWheel.Position);
        }

        /// <summary>
        /// Takes half of right toe minus left toe, converts it with ToRadFromMmm and negates it.
        /// For example, left toe 2 and right toe 4 give (-2 + 4) / 2 = 1 before conversion, and the
        /// result is minus that value in radians.
        /// </summary>
        private double GetIndependentAxleYaw(int axleNo, MultiRollDataController rollData)
        {
            var lt = rollData.GetMessage(axleNo, false, ClickType.Front);
            var lr = rollData.GetMessage(axleNo, false, ClickType.Rear);
            var rt = rollData.GetMessage(axleNo, true, ClickType.Front);
            var rr = rollData.GetMessage(axleNo, true, ClickType.Rear);
            var leftWheel = ToeCamberCalculator.CalculateToeCamber(lt, lr, 0);
            var rightWheel = ToeCamberCalculator.CalculateToeCamber(rt, rr, 0);

            return (((-leftWheel.Toe) + rightWheel.Toe)/2).ToRadFromMmm() * -1;
        }
        
        private RollFrameData GetPostRollFrameData(int frontAxleNo, int rearAxleNo)
        {
            return GetRollFrameData(frontAxleNo, rearAxleNo, _postRollDataController);
        }
        private RollFrameData GetPreRollFrameData(int frontAxleNo, int rearAxleNo)
        {
            return GetRollFrameData(frontAxleNo, rearAxleNo, _preRollDataController);
        }
        /// <summary>
        /// When the front and rear axle numbers match, only one axle was measured, so the frame is
        /// described by that axle's own yaw. Otherwise it is described by the line between the
        /// front and rear axle centres.
        /// </summary>
        private RollFrameData GetRollFrameData(int frontAxleNo, int rearAxleNo, MultiRollDataController controller)
        {
            if (frontAxleNo == rearAxleNo)
            {
                return new RollFrameData(GetIndependentAxleYaw(frontAxleNo, controller));
            }

            var frontCenterPoint = GetAxleCenterPositionFromRollData(frontAxleNo, controller);
            var rearCenterPoint = GetAxleCenterPositionFromRollData(rearAxleNo, controller);

            return new RollFrameData(frontCenterPoint, rearCenterPoint);
        }

        /// <summary>
        /// Builds one MeasuredAxleData for every axle that has pre-roll readings, walking every
        /// frame and axle with a one-based running number. Axles that were not measured still feed
        /// the primary-steered toe, steerbox and out-of-square values from stored frame data. A
        /// second pass then fills in parallelism and twin steer for every result. The final list
        /// replaces Results.
        /// </summary>
        private void CalculateResults(IMeasureVehicle vehicle)
        {
            
            // Measured axles are the distinct one-based numbers found among the pre-roll readings.
            var axleNumbers = _preRollDataController.Results.Select(x => x.AxleNumber).Distinct().ToList();
            var res = new List<MeasuredAxleData>();
            // NaN marks that no primary-steered values have been found yet; the extreme start
            // values mark that no out-of-square value has been found.
            var eToe = double.NaN;
            var mToe = double.NaN;
            var steerBox = double.NaN;
            var minOutOfSquare = double.MaxValue;
            var maxOutOfSquare = double.MinValue;
            var limits = vehicle.CurrentFrameAfter.Criteria.ParallelismLimit;

            RollFrameData postRollFrameData;
            RollFrameData preRollFrameData;
            
            // For a van, the frame reference comes from the lowest and highest measured axle
            // numbers, both before and after the roll. With a single measured axle both numbers
            // are the same and the axle's own yaw is used. Min and Max need at least one measured
            // axle.
            if (_isVan)
            {
                var frontAxleNo = axleNumbers.Min();
                var rearAxleNo = axleNumbers.Max();
                postRollFrameData = GetPostRollFrameData(frontAxleNo, rearAxleNo);
                preRollFrameData = GetPreRollFrameData(frontAxleNo, rearAxleNo);
            }
            else
            {
                postRollFrameData = new RollFrameData();
                preRollFrameData = new RollFrameData();
            }

            // Running axle number across all frames, counted one-based to match CurrentAxle and
            // the axle numbers in the data controllers.
            var idx = 0;
            for (var i = 0; i < vehicle.FramesBefore.Count; i++)
            {
                var before = vehicle.FramesBefore[i];
                // After-frames are indexed in parallel with before-frames, so both lists must have
                // the same number of frames and of axles per frame.
                var after = vehicle.FramesAfter[i];
                // A frame counts as twin-steered when more than one of its axles has parallelism.
                var twinSteered = before.Axles
                                          .Count(x => x.HasParallelism) > 1;
                for (var j = 0; j < before.Axles.Count; j++)
                {
                    idx++;
                    var afterAxle = after.Axles[j];
                    var beforeAxle = before.Axles[j];
                    // An axle that was not measured takes part only through its stored values,
                    // preferring the after-frame over the before-frame.
                    if (!axleNumbers.Contains(idx))
                    {
                        if (afterAxle.PrimarySteered)
                        {

                            // && binds tighter than ||, so this reads: both wheel toes present, or
                            // the steerbox present. If more than one primary-steered axle
                            // qualifies, the last one in the walk wins.
                            if (!double.IsNaN(afterAxle.LeftWheel.Toe) && !double.IsNaN(afterAxle.RightWheel.Toe) ||
                                !double.IsNaN(afterAxle.Steerbox))
                            {
                                mToe = afterAxle.RightWheel.Toe;
                                eToe = afterAxle.LeftWheel.Toe;
                                steerBox = afterAxle.Steerbox;
                            }
                            else if (!double.IsNaN(beforeAxle.LeftWheel.Toe) && !double.IsNaN(beforeAxle.RightWheel.Toe) ||
                                     !double.IsNaN(beforeAxle.Steerbox))
                            {
                                mToe = beforeAxle.RightWheel.Toe;
                                eToe = beforeAxle.LeftWheel.Toe;
                                steerBox = beforeAxle.Steerbox;
                            }
                        }

                        // Out-of-square from unmeasured axles widens the same min and max range as
                        // the measured ones, so parallelism spans the whole vehicle.
                        if (!double.IsNaN(afterAxle.OutOfSquare))
                        {
                            minOutOfSquare = Math.Min(afterAxle.OutOfSquare, minOutOfSquare);
                            maxOutOfSquare = Math.Max(afterAxle.OutOfSquare, maxOutOfSquare);
                        }
                        else if (!double.IsNaN(beforeAxle.OutOfSquare))
                        {
                            minOutOfSquare = Math.Min(beforeAxle.OutOfSquare, minOutOfSquare);
                            maxOutOfSquare = Math.Max(beforeAxle.OutOfSquare, maxOutOfSquare);
                        }
                        
                        continue;
                    }

                    // Eight readings per axle: front and rear for each side, once before and once
                    // after the roll. CalcToeCamber turns each front and rear pair into a wheel
                    // model.
                    var lt = _preRollDataController.GetMessage(idx, false, ClickType.Front);
                    var lr = _preRollDataController.GetMessage(idx, false, ClickType.Rear);
                    var rt = _preRollDataController.GetMessage(idx, true, ClickType.Front);
                    var rr = _preRollDataController.GetMessage(idx, true, ClickType.Rear);
                    var plt = _postRollDataController.GetMessage(idx, false, ClickType.Front);
                    var plr = _postRollDataController.GetMessage(idx, false, ClickType.Rear);
                    var prt = _postRollDataController.GetMessage(idx, true, ClickType.Front);
                    var prr = _postRollDataController.GetMessage(idx, true, ClickType.Rear);
                    var preLeftWheel = ToeCamberCalculator.CalcToeCamber(lt, lr, null);
                    var postLeftWheel = ToeCamberCalculator.CalcToeCamber(plt, plr, null);
                    var preRightWheel = ToeCamberCalculator.CalcToeCamber(rt, rr, null);
                    var postRightWheel = ToeCamberCalculator.CalcToeCamber(prt, prr, null);
                    // Each side is compensated on its own with the same frame data; the right flag
                    // picks the sign convention in GetCompensatedToeCamberModel.
                    var leftCompensationModel =
                        GetCompensatedToeCamberModel(preLeftWheel, postLeftWheel, false, postRollFrameData, preRollFrameData);
                    var rightCompensationModel =
                        GetCompensatedToeCamberModel(preRightWheel, postRightWheel, true, postRollFrameData, preRollFrameData);
                    var measuredAxleData = CreateMeasuredData(afterAxle, leftCompensationModel, rightCompensationModel, vehicle);
                    // A measured primary-steered axle overrides any values taken from stored data
                    // earlier in the walk.
                    if (beforeAxle.PrimarySteered)
                    {
                        eToe = measuredAxleData.LeftToe;
                        mToe = measuredAxleData.RightToe;
                        steerBox = measuredAxleData.SteeringBox;
                    }

                    if (!double.IsNaN(measuredAxleData.OutOfSquare))
                    {
                        minOutOfSquare = Math.Min(measuredAxleData.OutOfSquare, minOutOfSquare);
                        maxOutOfSquare = Math.Max(measuredAxleData.OutOfSquare, maxOutOfSquare);
                    }

                    // Pairs the stored before-axle with the new compensated values and the frame's
                    // twin-steer flag, under its one-based number; the parallelism limit comes
                    // from the after-frame criteria.
                    var data = new MeasuredAxleData(beforeAxle, measuredAxleData, leftCompensationModel,
                        rightCompensationModel, idx, vehicle.RightHandDrive, twinSteered) { ParallelismLimit = limits };
                    res.Add(data);
                }
              
            }
            
            // Parallelism is the spread of all out-of-square values found. For example, -1.2, 0.4
            // and 0.8 give |0.8 - (-1.2)| = 2.0. It is set only when at least one value was found.
            foreach (var r in res)
            {
                if (minOutOfSquare != double.MaxValue && maxOutOfSquare != double.MinValue)
                    r.Parallelism = Math.Abs(maxOutOfSquare - minOutOfSquare);
                
                // Twin steer is worked out only for axles that are not primary steered, and only
                // when a primary-steered reference exists (both toes or a steerbox).
                if (!double.IsNaN(eToe) && !double.IsNaN(mToe) || !double.IsNaN(steerBox) )
                {
                    if (!r.ResultData.BaseAxle.PrimarySteered)
                    {
                        // Single-sided: the primary axle's toe on the driver's side minus this
                        // axle's toe on the same side. Otherwise: steerbox minus half of right toe
                        // minus left toe. For example, steerbox 1.0 with right 0.6 and left -0.2
                        // gives 1.0 - 0.4 = 0.6.
                        if (Global.DbHandler.CurrentOrder.SinglesidedSteerbox)
                            if (r.IsRightHandDrive)
                                r.ResultData.TwinSteer = mToe - r.ResultData.RightToe;
                            else
                                r.ResultData.TwinSteer = eToe - r.ResultData.LeftToe;
                        else
                            r.ResultData.TwinSteer = steerBox - ((r.ResultData.RightToe - r.ResultData.LeftToe)/2);
                    }
    
                }
                
            }
            
            Results = res;
        }

        /// <summary>
        /// Turns the compensated left and right models into result values. TotalToe is the sum of
        /// both toes. Out-of-square is set only for unsteered or three-axle-pusher axles. Offset is
        /// skipped for vans. The steering box follows the single-sided setting.
        /// </summary>
        private ResultAxleControlData CreateMeasuredData(IMeasureAxle axle, MultiRollCompensationModel leftCompensationModel,
            MultiRollCompensationModel rightCompensationModel, IMeasureVehicle vehicle)
        {
            var left = leftCompensationModel.Model;
            var right = rightCompensationModel.Model;
            var measuredAxleData = new ResultAxleControlData(axle, vehicle.IsTrailer)
            {
                LeftToe = left.Toe,
                LeftCamber = left.Camber,
                RightToe = right.Toe,
                RightCamber = right.Camber,
                TotalToe = left.Toe + right.Toe
            };
            
            if (!axle.Steered || axle.AxleType == AxleTypes.ThreeAxlePusher)
            {
                // Half of the toe difference. For example, right 0.5 and left -0.3 give (0.5 +
                // 0.3) / 2 = 0.4.
                measuredAxleData.OutOfSquare = (right.Toe - left.Toe) / 2;
            }
            else
            {
                measuredAxleData.OutOfSquare = double.NaN;
            }

            // Offset is the X of the midpoint between the wheel positions, scaled by -1000. For
            // example, an X of 0.012 gives -12.
            measuredAxleData.Offset = vehicle.Criteria.VehicleType == VehicleTypes.Van ? double.NaN : left.Position.FindMidPoint(right.Position).X * -1000;
            if (axle.PrimarySteered)
            {
                if (Global.DbHandler.CurrentOrder.SinglesidedSteerbox)
                    measuredAxleData.SteeringBox =
                        vehicle.RightHandDrive
                            ? right.Toe
                            : left.Toe;
                else
                    measuredAxleData.SteeringBox = (right.Toe - left.Toe) / 2;
            }
            else
                measuredAxleData.SteeringBox = double.NaN;

            return measuredAxleData;
        }

        /// <summary>
        /// Passes the pre-roll and post-roll wheel models, the roll in radians and the change in
        /// frame yaw between the two phases to CalcRoll. The resulting yaw is then measured against
        /// the post-roll frame yaw. Left wheels get every sign flipped so both sides share one toe
        /// and camber sign convention. Needs _rollController, which only the roll states create.
        /// </summary>
        private MultiRollCompensationModel GetCompensatedToeCamberModel(
            WheelMeasurementModel preRollWheel,
            WheelMeasurementModel postRollWheel,
            bool isRight,
            RollFrameData postRollFrameData, RollFrameData preRollFrameData)
        {
            var res = ToeCamberCalculator.CalcRoll(preRollWheel, postRollWheel, _rollController.DegreesRolled.ToRadFromDegrees(), postRollFrameData.FrameYawRadians-preRollFrameData.FrameYawRadians, 0);
            double yawComp, rollComp;
            ToeCamberModel tcm;
            if (isRight)
            {
                yawComp = res.Details.YawCompensation.ToMmmFromRad();
                rollComp = res.Details.RollCompensation.ToMmmFromRad();
                tcm = new ToeCamberModel((res.Yaw-postRollFrameData.FrameYawRadians).ToMmmFromRad(), res.Roll.ToMmmFromRad(), res.Position, 0);
            }
            else
            {
                yawComp = -res.Details.YawCompensation.ToMmmFromRad();
                rollComp = -res.Details.RollCompensation.ToMmmFromRad();
                tcm = new ToeCamberModel(-(res.Yaw-postRollFrameData.FrameYawRadians).ToMmmFromRad(), -res.Roll.ToMmmFromRad(), res.Position, 0);
            }
            return new MultiRollCompensationModel(tcm, res, yawComp, rollComp);
        }

        /// <summary>
        /// Captures each before-frame's reference out-of-square (NaN read as 0), writes every
        /// result into its before axle, and reads the values again so any change caused by the
        /// written axles shows up. With an axle reference and no van, each axle is recalculated:
        /// measured axles get the new frame value and unmeasured ones the difference. For example,
        /// 0.5 then 0.8 passes 0.8 and 0.3. Parallelism and twin steer are then recalculated, the
        /// before-frame is saved and Next moves on from ShowResult.
        /// </summary>
        protected override async Task SaveBeforeAsync()
        {
            var vehicle = Global.DbHandler.CurrentOrder.Vehicle;
            var values = new List<double>();
            for (var i = 0; i < vehicle.FramesBefore.Count; i++)
            {
                var f = vehicle.FramesBefore[i];
                values.Add(double.IsNaN(f.RefOutOfSquare) ? 0 : f.RefOutOfSquare);
            }

            foreach (var res in Results)
            {
                UpdateAxle(res, true);
            }

            var afterValues = new List<double>();
            for (var i = 0; i < vehicle.FramesBefore.Count; i++)
            {
                var f = vehicle.FramesBefore[i];
                afterValues.Add(double.IsNaN(f.RefOutOfSquare) ? 0 : f.RefOutOfSquare);
            }
            var axleNumber = 0;
            // Axle numbers are counted one-based across frames here as well, so they match
            // MeasuredAxleData.AxleNumber.
            if (Global.DbHandler.CurrentOrder.ReferenceType == ReferenceType.Axle && !_isVan)
            {
                for (var i = 0; i < vehicle.FramesBefore.Count; i++)
                {
                    var refVal = afterValues[i] - values[i];
                    var frame = vehicle.FramesBefore[i];
                    for (var j = 0; j < frame.Axles.Count; j++)
                    {
                        axleNumber++;
                        var axle = frame.Axles[j];
                        if (Results.Where(x => x.AxleNumber == axleNumber).Any())
                        {
                            FrameCalculator.RecalculateWithNewAxleRef(vehicle, axle, afterValues[i]);   
                        }
                        else
                        {
                            FrameCalculator.RecalculateWithNewAxleRef(vehicle, axle, refVal);
                        }
                    }
                }
            }

            FrameCalculator.CalculateParallelism(vehicle.CurrentFrameBefore, vehicle.CurrentFrameAfter);
            FrameCalculator.CalculateTwinSteer(vehicle.CurrentFrameBefore, vehicle.CurrentFrameAfter, vehicle.RightHandDrive);    
            await vehicle.CurrentFrameBefore.SaveAsync(true);
            await StateMachine.FireAsync(Trigger.Next);
        }
        /// <summary>
        /// Same sequence as SaveBeforeAsync, applied to the after-frames and saving
        /// CurrentFrameAfter. GetAxleFromAxleNumber still counts positions through the
        /// before-frames and then returns the after-frame axle at the same position.
        /// </summary>
        protected override async Task SaveAfterAsync()
        {
            var vehicle = Global.DbHandler.CurrentOrder.Vehicle;var values = new List<double>();
            for (var i = 0; i < vehicle.FramesAfter.Count; i++)
            {
                var f = vehicle.FramesAfter[i];
                values.Add(double.IsNaN(f.RefOutOfSquare) ? 0 : f.RefOutOfSquare);
            }

            
            foreach (var res in Results)
            {
                UpdateAxle(res, false);
            }

            var afterValues = new List<double>();
            for (var i = 0; i < vehicle.FramesAfter.Count; i++)
            {
                var f = vehicle.FramesAfter[i];
                afterValues.Add(double.IsNaN(f.RefOutOfSquare) ? 0 : f.RefOutOfSquare);
            }
            var axleNumber = 0;
            if (Global.DbHandler.CurrentOrder.ReferenceType == ReferenceType.Axle && !_isVan)
            {
                for (var i = 0; i < vehicle.FramesAfter.Count; i++)
                {
                    var refVal = afterValues[i] - values[i];
                    var frame = vehicle.FramesAfter[i];
                    for (var j = 0; j < frame.Axles.Count; j++)
                    {
                        axleNumber++;
                        var axle = frame.Axles[j];
                        if (Results.Where(x => x.AxleNumber == axleNumber).Any())
                        {
                            FrameCalculator.RecalculateWithNewAxleRef(vehicle, axle, afterValues[i]);   
                        }
                        else
                        {
                            FrameCalculator.RecalculateWithNewAxleRef(vehicle, axle, refVal);
                        }
                    }
                }
            }

            FrameCalculator.CalculateParallelism(vehicle.CurrentFrameBefore, vehicle.CurrentFrameAfter);
            FrameCalculator.CalculateTwinSteer(vehicle.CurrentFrameBefore, vehicle.CurrentFrameAfter, vehicle.RightHandDrive);    
            await vehicle.CurrentFrameAfter.SaveAsync(true);
            await StateMachine.FireAsync(Trigger.Next);
        }

        /// <summary>
        /// Copies one result's compensated toe, camber and run-outs into the stored axle and
        /// derives total toe, out-of-square and steerbox with the same rules as CreateMeasuredData.
        /// Offset comes from the already computed result. A number with no matching axle is
        /// skipped.
        /// </summary>
        private void UpdateAxle(MeasuredAxleData axleData, bool isBefore)
        {
            var leftCompensationModel = axleData.LeftCompensation;
            var rightCompensationModel = axleData.RightCompensation;
            var left = leftCompensationModel.Model;
            var right = rightCompensationModel.Model;
            var axle = GetAxleFromAxleNumber(axleData.AxleNumber, isBefore);
            if (axle == null)
                return;
            axle.LeftWheel.Toe = left.Toe;
            axle.LeftWheel.ToeRunout = leftCompensationModel.ToeRunOut;
            axle.LeftWheel.Camber = left.Camber;
            axle.LeftWheel.CamberRunout = leftCompensationModel.CamberRunOut;
            axle.RightWheel.Toe = right.Toe;
            axle.RightWheel.ToeRunout = rightCompensationModel.ToeRunOut;
            axle.RightWheel.Camber = right.Camber;
            axle.RightWheel.CamberRunout = rightCompensationModel.CamberRunOut;
            axle.TotalToe = left.Toe + right.Toe;
            if (!axle.Steered || axle.AxleType == AxleTypes.ThreeAxlePusher)
            {
                axle.OutOfSquare = (right.Toe - left.Toe) / 2;
            }
            else
            {
                axle.OutOfSquare = double.NaN;
            }
            axle.Offset = axleData.ResultData.Offset;      
            if (axle.PrimarySteered)
            {
                if (Global.DbHandler.CurrentOrder.SinglesidedSteerbox)
                    axle.Steerbox = axleData.IsRightHandDrive
                        ? right.Toe
                        : left.Toe;
                else
                    axle.Steerbox = (right.Toe - left.Toe) / 2;
            }
            else
                axle.Steerbox = double.NaN;
        }

        /// <summary>
        /// Rebuilds Axles and _numberOfAxles from the selection, then moves CurrentAxle to the
        /// first selected axle. For example, with 4 axles and only indexes 1 to 3 selected, the
        /// walk from 0 skips axle 1 and lands on axle 2. If the walk finds nothing, CurrentAxle is
        /// left as it was and a message is written to the console.
        /// </summary>
        private void ExitSelectAxles()
        {
            UpdateAxles();
            var firstAxle =  GetNextAxleIndex(_stepSize == 1 ? _numberOfAxles : _firstActiveAxle);
            if (CurrentAxle == firstAxle) 
            {
                Console.WriteLine("Wrong number of axle");
            }
            else
            {
                CurrentAxle = firstAxle;   
            }
            
            IsNextButtonVisible = false;
        }
        
        /// <summary>
        /// Results have to be calculated before ApplyState, because ShowResult's panel flags
        /// include the save buttons, which read Results.
        /// </summary>
        private void EnterShowResult()
        {
            var vehicle = Global.DbHandler.CurrentOrder.Vehicle;
            CalculateResults(vehicle);
            ApplyState(StateMachine.State);
        }

        /// <summary>
        /// Each measure-state entry applies its own camera rule and LED setup, then sets the panel
        /// flags and the html action for the state now current.
        /// </summary>
        private void EnterMeasureRightFront()
        {
            var builder = new CameraConfiguration.Builder().WithCameraRuleTargets(true, false, false, true, true, true)
                .WithRedLedState(RedLedBehaviour.Off);
            DeviceService.ApplyCameraConfiguration(builder.Build());
            ApplyState(StateMachine.State);
            SetHtmlAction(StateMachine.State);
        }

        private void EnterMeasureRightRear()
        {
            var builder = new CameraConfiguration.Builder().WithCameraRuleTargets(false, true, false, true, true, true)
                .WithRedLedState(RedLedBehaviour.CalveNiaCydaroBeam);
            DeviceService.ApplyCameraConfiguration(builder.Build());
            ApplyState(StateMachine.State);
            SetHtmlAction(StateMachine.State);
        }

        /// <summary>
        /// The red LED is forced on only before the roll; after the roll,
        /// HandlePostRollRefBlockMessage drives the LEDs message by message.
        /// </summary>
        private void EnterMeasureRightRefBlock()
        {
            var builder = new CameraConfiguration.Builder().WithDefault();
            if (!_haveRolled)
                builder.WithRedLedState(RedLedBehaviour.On);
            
            DeviceService.ApplyCameraConfiguration(builder.Build());
            ApplyState(StateMachine.State);
            SetHtmlAction(StateMachine.State);
        }

        /// <summary>
        /// Aims the camera on the starting side for this drive side, with the red LED off.
        /// </summary>
        public void EnterAlignCamera()
        {
            var left = !Global.DbHandler.CurrentOrder.Vehicle.RightHandDrive;
            var right = !left;
            var builder = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(true, false, right, left, true, true)
                .WithRedLedState(RedLedBehaviour.Off);
            DeviceService.ApplyCameraConfiguration(builder.Build());
            ApplyState(StateMachine.State);
            SetHtmlAction(StateMachine.State);
        }

        /// <summary>
        /// Either moves to the next selected axle on the right side (the UI then sets MoveFinished)
        /// or, at the end of the side, picks the next phase from drive side and walk direction. For
        /// left-hand drive, the forward pass switches to the left side walking backwards and the
        /// backward pass after the roll finishes. For right-hand drive, the backward pass starts
        /// the roll and the forward pass after the roll switches to the left side. CurrentAxle
        /// stays the same on a side change, so the new side starts at the axle where the old one
        /// ended.
        /// </summary>
        private void EnterMoveRightCamera()
        {
            ShowCamera = false;
            var firstAxle =  GetNextAxleIndex(_stepSize == 1 ? _numberOfAxles : _firstActiveAxle);
            if (CurrentAxle == firstAxle)
            {
                if (Global.DbHandler.CurrentOrder.Vehicle.RightHandDrive)
                {
                    if (_stepSize == -1)
                    {
                        StateMachine.Fire(Trigger.StartAdjust);
                        _stepSize = 1;
                    }
                    else
                    {
                        MeasuringSideRight = false;
                        StateMachine.Fire(Trigger.ChangeSide);
                        _stepSize = -1;
                    }
                }
                else if (_stepSize == 1)
                {
                    MeasuringSideRight = false;
                    StateMachine.Fire(Trigger.ChangeSide);
                    _stepSize = -1;
                }
                else
                {
                    IsNextButtonVisible = false;
                    StateMachine.Fire(Trigger.Finished);
                }
            }
            else
            {
                CurrentAxle = firstAxle;
            }
            
            ApplyState(StateMachine.State);
        }

        /// <summary>
        /// Steps from CurrentAxle in the direction of _stepSize until it reaches a selected axle.
        /// When the step before crosses lastAxle, it returns CurrentAxle unchanged, and callers
        /// read that as the end of the side. For example, going forward with lastAxle 4 from axle 3
        /// with axle 4 unselected, it tries 4, then 5, sees that 4 equals the bound and returns 3.
        /// </summary>
        private int GetNextAxleIndex(int lastAxle)
        {
            var currentAxle = CurrentAxle;

            while (true)
            {

                currentAxle += _stepSize;
                if (currentAxle - _stepSize == lastAxle)
                {
                    return CurrentAxle;
                }
                if (SelectedMap[currentAxle - 1])
                    break;
            }

            return currentAxle;
        }

        private void EnterMeasureLeftFront()
        {
            var builder = new CameraConfiguration.Builder().WithCameraRuleTargets(true, false, true, false, true, true)
                .WithRedLedState(RedLedBehaviour.Off);
            DeviceService.ApplyCameraConfiguration(builder.Build());
            ApplyState(StateMachine.State);
            SetHtmlAction(StateMachine.State);
        }

        private void EnterMeasureLeftRear()
        {
            var builder = new CameraConfiguration.Builder().WithCameraRuleTargets(false, true, true, false, true, true)
                .WithRedLedState(RedLedBehaviour.InvertedCalveNiaCydaroBeam);
            DeviceService.ApplyCameraConfiguration(builder.Build());
            ApplyState(StateMachine.State);
            SetHtmlAction(StateMachine.State);
        }

        /// <summary>
        /// Sets the panel flags here instead of calling ApplyState; the red-LED rule is the same as
        /// on the right side.
        /// </summary>
        private void EnterMeasureLeftRefBlock()
        {
            var builder = new CameraConfiguration.Builder().WithDefault();
            if (!_haveRolled)
                builder.WithRedLedState(RedLedBehaviour.On);
            
            DeviceService.ApplyCameraConfiguration(builder.Build());
            IsRightHtmlContainerActive = false;
            IsLeftHtmlContainerActive = true;
            ShowCamera = true;
            CameraDirection = CameraBeam.NoBeam;
            SetHtmlAction(StateMachine.State);
        }

        /// <summary>
        /// Mirror of EnterMoveRightCamera. For right-hand drive, the forward pass switches to the
        /// right side walking backwards and the backward pass after the roll finishes. For
        /// left-hand drive, the backward pass starts the roll and the forward pass after the roll
        /// switches to the right side.
        /// </summary>
        private void EnterMoveLeftCamera()
        {
            ShowCamera = false;

            var firstAxle =  GetNextAxleIndex(_stepSize == 1 ? _numberOfAxles : _firstActiveAxle);
            if (CurrentAxle == firstAxle)
            {
                if (Global.DbHandler.CurrentOrder.Vehicle.RightHandDrive)
                {
                    if (_stepSize == 1)
                    {
                        MeasuringSideRight = true;
                        StateMachine.Fire(Trigger.ChangeSide);
                        _stepSize = -1;
                    }
                    else
                    {
                        IsNextButtonVisible = false;
                        StateMachine.Fire(Trigger.Finished);
                    }
                }
                else if (_stepSize == -1)
                {
                    StateMachine.Fire(Trigger.StartAdjust);
                    _stepSize = 1;
                }
                else
                {
                    MeasuringSideRight = true;
                    StateMachine.Fire(Trigger.ChangeSide);
                    _stepSize = -1;
                }
            }
            else
            {
                CurrentAxle = firstAxle;
            }
            
            ApplyState(StateMachine.State);
        }

        /// <summary>
        /// Seeds the roll controller with the stored ref-block reading (click type All) for the
        /// current axle and side, and takes its camera as the roll camera. Without that reading the
        /// flow drops back to Idle. RollNumber shows 0 until the first roll message arrives.
        /// </summary>
        private void EnterRollVehicle()
        {
            ApplyState(StateMachine.State);
            DeviceService.ApplyCameraConfiguration(
                new CameraConfiguration.Builder()
                    .WithDefault()
                    .Build());
            var message = _preRollDataController.GetMessage(CurrentAxle, MeasuringSideRight, ClickType.All);
            if (message == null)
            {
                StateMachine.Fire(Trigger.Idle);
                return;
            }

            _rollCameraId = message.SenderId;
            _rollController = new RollController(message);
            RollNumber = 0;
        }
        
        /// <summary>
        /// Uses the AlignCamera reading, which is stored under click type Front, as the roll seed;
        /// without it the flow drops back to Idle.
        /// </summary>
        private void EnterRollVehicleBack()
        {
            ApplyState(StateMachine.State);
            DeviceService.ApplyCameraConfiguration(
                new CameraConfiguration.Builder()
                    .WithDefault()
                    .Build());
            var message = _preRollDataController.GetMessage(CurrentAxle, MeasuringSideRight, ClickType.Front);
            if (message == null)
            {
                StateMachine.Fire(Trigger.Idle);
                return;
            }

            _rollCameraId = message.SenderId;
            _rollController = new RollController(message);
            RollNumber = 0;
        }
        /// <summary>
        /// Unlike ExitRollVehicle, this leaves _haveRolled false, so the readings that follow are
        /// still pre-roll.
        /// </summary>
        private void ExitRollVehicleBack()
        {
            IsClearingResults = true;
        }
        
        /// <summary>
        /// Order matters here: reset first, then _isVan, which UpdateAxleList reads.
        /// ConversionValues is rebuilt for this order's numbering, the button count follows the
        /// rollback setting, and firing Init leaves Idle, which subscribes to camera messages and
        /// enters SelectAxles.
        /// </summary>
        public override async Task ActivateAsync()
        {
            await base.ActivateAsync();
            ResetValues();
            _isVan = Global.DbHandler.CurrentOrder.Vehicle.Criteria.VehicleType == VehicleTypes.Van;
            ConversionValues = Enum.GetValues(typeof(States)).Cast<States>().ToDictionary(state => state.ToString(), StateToIndex);
            
            UpdateAxleList();
            UpdateNoOfButtons();
            await StateMachine.FireAsync(Trigger.Init);
            Global.HelpSystemService.SetBookmark(CamAlignerBookMark.TwinSteer);
        }

        /// <summary>
        /// At least one axle in the list must be selected.
        /// </summary>
        private bool HasMinimumAxlesSelected()
        {
            return AxleList.Count(x => x.Selected) >= 1;
        }

        /// <summary>
        /// On the rollback path, Next from SelectAxles goes straight to AlignCamera without the
        /// selection check. On the normal path, an empty selection makes Next do nothing.
        /// </summary>
        protected override async Task NextStepAsync(object obj)
        {
            if (RollBackProcedure() && StateMachine.State == States.SelectAxles)
            {
                await StateMachine.FireAsync(Trigger.RollBackProcedure);
            }
            else
            {
                if ((StateMachine.State == States.SelectAxles) && !HasMinimumAxlesSelected())
                    return;
            
                await StateMachine.FireAsync(Trigger.Next);
            }
        }
        
        /// <summary>
        /// Shows a state's html action and panel flags without firing any trigger.
        /// </summary>
        protected override void SetHtmlPreview(States state)
        {
            SetHtmlAction(state);
            ApplyState(state);
        }
        
      

        /// <summary>
        /// States not listed leave HtmlAction unchanged. AlignCamera instead fills in the centre
        /// view with the before-frame's current axle and a near-target aim action on the starting
        /// side.
        /// </summary>
        protected void SetHtmlAction(States state)
        {
            switch (state)
            {
                case States.SelectAxles:
                    HtmlAction = Global.DbHandler.CurrentOrder.Vehicle.RightHandDrive ? MultiRollHtmlActions.RightFlow : MultiRollHtmlActions.LeftFlow;
                    break;
                case States.MeasureRightFront:
                case States.MeasureRightRear:
                    HtmlAction = MultiRollHtmlActions.PressOK;
                    break;
                case States.MeasureRightRefBlock:
                    HtmlAction = MultiRollHtmlActions.RightFlow;
                    break;
                case States.MeasureLeftFront:
                case States.MeasureLeftRear:
                    HtmlAction = MultiRollHtmlActions.PressOK;
                    break;
                case States.MeasureLeftRefBlock:
                    HtmlAction = MultiRollHtmlActions.LeftFlow;
                    break;
                case States.AlignCamera:
                    CenterAxle = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.CurrentAxle;
                    CenterAction = ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Near, Global.DbHandler.CurrentOrder.Vehicle.RightHandDrive ? Side.Right : Side.Left, true);
                    break;
                default:
                    return;
            }

        }

        /// <summary>
        /// Sets which panels, camera view and font size are active for a state; Idle and Exit
        /// change nothing. Roll states use the large 280 font for the roll number, and the result
        /// state uses 80.
        /// </summary>
        private void ApplyState(States state)
        {
            switch (state)
            {
                case States.SelectAxles:
                    IsRightHtmlContainerActive = false;
                    IsAxleListActive = false;
                    IsResultTableActive = false;
                    IsLeftHtmlContainerActive = false;
                    IsRollActive = false;
                    ShowCamera = false;
                    CameraDirection = CameraBeam.NoBeam;
                    CenterViewActive = false;
                    
                    
                    IsSelectAxlesActive = true;
                    IsNextButtonVisible = true;
                    FontSize = 20;
                    break;
                case States.MeasureRightFront:
                    IsSelectAxlesActive = false;
                    IsResultTableActive = false;
                    IsNextButtonVisible = false;
                    IsLeftHtmlContainerActive = false;
                    IsRollActive = false;
                    CenterViewActive = false;
                    IsAxleListActive = true;
                    
                    IsRightHtmlContainerActive = true;
                    ShowCamera = true;
                    CameraDirection = CameraBeam.Forward;
                    FontSize = 20;
                    break;

                case States.MeasureRightRear:
                    IsSelectAxlesActive = false;
                    IsResultTableActive = false;
                    IsNextButtonVisible = false;
                    IsLeftHtmlContainerActive = false;
                    IsRollActive = false;
                    
                    IsAxleListActive = true;
                    IsRightHtmlContainerActive = true;
                    ShowCamera = true;
                    CameraDirection = CameraBeam.Reverse;
                    FontSize = 20;
                    break;

                case States.MeasureRightRefBlock:
                    IsSelectAxlesActive = false;
                    IsResultTableActive = false;
                    IsNextButtonVisible = false;
                    IsLeftHtmlContainerActive = false;
                    IsRollActive = false;
                    
                    IsAxleListActive = true;
                    IsRightHtmlContainerActive = true;
                    ShowCamera = true;
                    CameraDirection = CameraBeam.NoBeam;
                    FontSize = 20;
                    break;

                case States.MoveRightCamera:
                    IsSelectAxlesActive = false;
                    IsResultTableActive = false;
                    IsNextButtonVisible = false;
                    IsLeftHtmlContainerActive = false;
                    IsRollActive = false;
                    IsSaveBeforeVisible = false;
                    
                    ShowCamera = false;
                    CameraDirection = CameraBeam.NoBeam;
                    IsAxleListActive = true;
                    IsRightHtmlContainerActive = true;
                    FontSize = 20;
                    break;

                case States.MeasureLeftFront:
                    IsSelectAxlesActive = false;
                    IsResultTableActive = false;
                    IsNextButtonVisible = false;
                    IsRightHtmlContainerActive = false;
                    IsRollActive = false;
                    IsSaveBeforeVisible = false;
                    
                    IsAxleListActive = true;
                    IsLeftHtmlContainerActive = true;
                    ShowCamera = true;
                    CameraDirection = CameraBeam.Forward;
                    FontSize = 20;
                    break;

                case States.MeasureLeftRear:
                    IsSelectAxlesActive = false;
                    IsResultTableActive = false;
                    IsNextButtonVisible = false;
                    IsRightHtmlContainerActive = false;
                    IsRollActive = false;
                    IsSaveBeforeVisible = false;
                    
                    IsAxleListActive = true;
                    IsLeftHtmlContainerActive = true;
                    ShowCamera = true;
                    CameraDirection = CameraBeam.Reverse;
                    FontSize = 20;
                    break;

                case States.MeasureLeftRefBlock:
                    IsSelectAxlesActive = false;
                    IsResultTableActive = false;
                    IsNextButtonVisible = false;
                    IsRightHtmlContainerActive = false;
                    IsRollActive = false;
                    IsSaveBeforeVisible = false;
                    
                    IsAxleListActive = true;
                    IsLeftHtmlContainerActive = true;
                    ShowCamera = true;
                    CameraDirection = CameraBeam.NoBeam;
                    FontSize = 20;
                    break;

                case States.MoveLeftCamera:
                    IsSelectAxlesActive = false;
                    IsResultTableActive = false;
                    IsNextButtonVisible = false;
                    IsRightHtmlContainerActive = false;
                    IsRollActive = false;
                    IsSaveBeforeVisible = false;
                    
                    ShowCamera = false;
                    CameraDirection = CameraBeam.NoBeam;
                    IsAxleListActive = true;
                    IsLeftHtmlContainerActive = true;
                    FontSize = 20;
                    break;

                case States.RollVehicle:
                    IsSelectAxlesActive = false;
                    IsAxleListActive = false;
                    IsResultTableActive = false;
                    IsNextButtonVisible = false;
                    IsRightHtmlContainerActive = false;
                    IsLeftHtmlContainerActive = false;
                    IsSaveBeforeVisible = false;
                    
                    ShowCamera = false;
                    CameraDirection = CameraBeam.NoBeam;
                    IsRollActive = true;
                    FontSize = 280;
                    break;
                    
                case States.ShowResult:
                    IsSelectAxlesActive = false;
                    IsAxleListActive = false;
                    IsNextButtonVisible = false;
                    IsRightHtmlContainerActive = false;
                    IsLeftHtmlContainerActive = false;
                    IsRollActive = false;

                    ShowCamera = false;
                    CameraDirection = CameraBeam.NoBeam;
                    IsResultTableActive = true;
                    // This is true only when the machine really is in ShowResult, so previewing
                    // ShowResult from another state keeps the save buttons hidden.
                    IsSaveBeforeVisible = StateMachine.IsInState(States.ShowResult);
                    FontSize = 80;
                    break;
                case States.RollVehicleBack:
                    IsSelectAxlesActive = false;
                    IsAxleListActive = false;
                    IsResultTableActive = false;
                    IsNextButtonVisible = false;
                    IsRightHtmlContainerActive = false;
                    IsLeftHtmlContainerActive = false;
                    IsSaveBeforeVisible = false;
                    
                    ShowCamera = false;
                    CameraDirection = CameraBeam.NoBeam;
                    IsRollActive = true;
                    FontSize = 280;
                    CenterViewActive = false;
                    break;
                case States.AlignCamera:
                    CenterViewActive = true;
                    IsSelectAxlesActive = false;
                    IsResultTableActive = false;
                    IsNextButtonVisible = false;
                    IsLeftHtmlContainerActive = false;
                    IsRollActive = false;
                    IsAxleListActive = false;
                    
                    ShowCamera = false;
                    CameraDirection = CameraBeam.Forward;
                    FontSize = 20;
                    break;
            }
        }

        #region conversion

        /// <summary>
        /// Inverse of StateToIndex: step numbers run from 1 to 7, or 1 to 9 on the rollback path,
        /// in the order the sides are measured for this drive side. For example, left-hand drive
        /// without rollback maps 4 to MeasureLeftFront. Any other number maps to Idle.
        /// </summary>
        protected override States IndexToStates(int index)
        {
            if (!RollBackProcedure())
            {
                if (Global.DbHandler.CurrentOrder.Vehicle.RightHandDrive)
                {
                    switch (index)
                    {
                        case 1:
                            return States.SelectAxles;
                        case 2:
                            return States.MeasureLeftFront;
                        case 3:
                            return States.MeasureLeftRefBlock;
                        case 4:
                            return States.MeasureRightFront;
                        case 5:
                            return States.MeasureRightRefBlock;
                        case 6:
                            return States.RollVehicle;
                        case 7:
                            return States.ShowResult;
                        default:
                            return States.Idle;
                    }
                }
                else
                {
                    switch (index)
                    {
                        case 1:
                            return States.SelectAxles;
                        case 2:
                            return States.MeasureRightFront;
                        case 3:
                            return States.MeasureRightRefBlock;
                        case 4:
                            return States.MeasureLeftFront;
                        case 5:
                            return States.MeasureLeftRefBlock;
                        case 6:
                            return States.RollVehicle;
                        case 7:
                            return States.ShowResult;
                        default:
                            return States.Idle;
                    }
                }
            }
            else
            {
                if (Global.DbHandler.CurrentOrder.Vehicle.RightHandDrive)
                {
                    switch (index)
                    {
                        case 1:
                            return States.SelectAxles;
                        case 2:
                            return States.AlignCamera;
                        case 3:
                            return States.RollVehicleBack;
                        case 4:
                            return States.MeasureLeftFront;
                        case 5:
                            return States.MeasureLeftRefBlock;
                        case 6:
                            return States.MeasureRightFront;
                        case 7:
                            return States.MeasureRightRefBlock;
                        case 8:
                            return States.RollVehicle;
                        case 9:
                            return States.ShowResult;
                        default:
                            return States.Idle;
                    }
                }
                else
                {
                    switch (index)
                    {
                        case 1:
                            return States.SelectAxles;
                        case 2:
                            return States.AlignCamera;
                        case 3:
                            return States.RollVehicleBack;
                        case 4:
                            return States.MeasureRightFront;
                        case 5:
                            return States.MeasureRightRefBlock;
                        case 6:
                            return States.MeasureLeftFront;
                        case 7:
                            return States.MeasureLeftRefBlock;
                        case 8:
                            return States.RollVehicle;
                        case 9:
                            return States.ShowResult;
                        default:
                            return States.Idle;
                    }
                }
            }
        }

        /// <summary>
        /// Groups the states into steps: front and rear share a step, and ref-block shares the next
        /// step with the camera move. For example, right-hand drive without rollback maps
        /// MeasureLeftRear to 2 and MoveRightCamera to 5. Idle and Exit get -1.
        /// </summary>
        protected override int StateToIndex(States state)
        {
            if (!RollBackProcedure())
            {
                if (Global.DbHandler.CurrentOrder.Vehicle.RightHandDrive)
                {
                    switch (state)
                    {
                        case States.SelectAxles:
                            return 1;
                        case States.MeasureRightFront:
                        case States.MeasureRightRear:
                            return 4;
                        case States.MeasureRightRefBlock:
                        case States.MoveRightCamera:
                            return 5;
                        case States.MeasureLeftFront:
                        case States.MeasureLeftRear:
                            return 2;
                        case States.MeasureLeftRefBlock:
                        case States.MoveLeftCamera:
                            return 3;
                        case States.RollVehicle:
                            return 6;
                        case States.ShowResult:
                            return 7;
                        default:
                            return -1;
                    }
                }
                else
                {
                    switch (state)
                    {
                        case States.SelectAxles:
                            return 1;
                        case States.MeasureRightFront:
                        case States.MeasureRightRear:
                            return 2;
                        case States.MeasureRightRefBlock:
                        case States.MoveRightCamera:
                            return 3;
                        case States.MeasureLeftFront:
                        case States.MeasureLeftRear:
                            return 4;
                        case States.MeasureLeftRefBlock:
                        case States.MoveLeftCamera:
                            return 5;
                        case States.RollVehicle:
                            return 6;
                        case States.ShowResult:
                            return 7;
                        default:
                            return -1;
                    }
                }
            }
            else
            {
                if (Global.DbHandler.CurrentOrder.Vehicle.RightHandDrive)
                {
                    switch (state)
                    {
                        case States.SelectAxles:
                            return 1;
                        case States.AlignCamera:
                            return 2;
                        case States.RollVehicleBack:
                            return 3;
                        case States.MeasureRightFront:
                        case States.MeasureRightRear:
                            return 6;
                        case States.MeasureRightRefBlock:
                        case States.MoveRightCamera:
                            return 7;
                        case States.MeasureLeftFront:
                        case States.MeasureLeftRear:
                            return 4;
                        case States.MeasureLeftRefBlock:
                        case States.MoveLeftCamera:
                            return 5;
                        case States.RollVehicle:
                            return 8;
                        case States.ShowResult:
                            return 9;
                        default:
                            return -1;
                    }
                }
                else
                {
                    switch (state)
                    {
                        case States.SelectAxles:
                            return 1;
                        case States.AlignCamera:
                            return 2;
                        case States.RollVehicleBack:
                            return 3;
                        case States.MeasureRightFront:
                        case States.MeasureRightRear:
                            return 4;
                        case States.MeasureRightRefBlock:
                        case States.MoveRightCamera:
                            return 5;
                        case States.MeasureLeftFront:
                        case States.MeasureLeftRear:
                            return 6;
                        case States.MeasureLeftRefBlock:
                        case States.MoveLeftCamera:
                            return 7;
                        case States.RollVehicle:
                            return 8;
                        case States.ShowResult:
                            return 9;
                        default:
                            return -1;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// All measuring, move and result states share one help text; the roll, alignment and
        /// roll-back steps each have their own. States with no text return an empty string.
        /// </summary>
        protected override string FetchInstruction(States viewState)
        {
            switch (viewState)
            {
                case States.SelectAxles:
                    return Language.CA_ToeCamberMultiRoll_HelpTexts_18;
                case States.MeasureRightFront:
                case States.MeasureRightRear:
                case States.MeasureRightRefBlock:
                case States.MoveRightCamera:
                case States.MeasureLeftFront:
                case States.MeasureLeftRear:
                case States.MeasureLeftRefBlock:
                case States.MoveLeftCamera:
                case States.ShowResult:
                    return Language.CA_ToeCamberMultiRoll_HelpTexts_1;
                case States.RollVehicle:
                    return Language.CA_ToeCamberMultiRoll_HelpTexts_13;
                case States.AlignCamera:
                    return Language.CA_ToeCamberMultiRoll_HelpTexts_19;
                case States.RollVehicleBack:
                    return Language.CA_ToeCamberMultiRoll_HelpTexts_20;
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Counts axles one-based through the before-frames and returns the axle at the matching
        /// frame and position, from the after-frames when isBefore is false. For example, with
        /// frames of 2 and 3 axles, number 4 is the second axle of the second frame. Numbers below
        /// 1 or past the end give null.
        /// </summary>
        private IMeasureAxle GetAxleFromAxleNumber(int axleNumber, bool isBefore)
        {
            var axleCounter = 0;
            for (int i = 0; i < Global.DbHandler.CurrentOrder.Vehicle.FramesBefore.Count; i++)
            {
                var frame = Global.DbHandler.CurrentOrder.Vehicle.FramesBefore[i];
                for (int j = 0; j < frame.Axles.Count; j++)
                {
                    if (axleNumber - 1 == axleCounter)
                    {
                        if (!isBefore)
                        {
                            return Global.DbHandler.CurrentOrder.Vehicle.FramesAfter[i].Axles[j];
                        }
                        else
                        {
                            return frame.Axles[j];
                        }
                    }
                    axleCounter++;
                }
            }

            return null;
        }
        
        /// <summary>
        /// True when any reference axle in the current after-frame, or failing that in the current
        /// before-frame, has toe and camber on both wheels.
        /// </summary>
        private bool DoesReferenceAxleHaveToeAndCamberValues()
        {
            if (Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter.Axles.FirstOrDefault(
                    x => x.ReferenceAxle && DoesAxleHaveToeCamberValues(x)) != null)
                return true;
            
            return Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.Axles.FirstOrDefault(x => x.ReferenceAxle && DoesAxleHaveToeCamberValues(x)) != null;
        }
        
        /// <summary>
        /// All four values must be numbers; a single NaN makes the axle count as unmeasured.
        /// </summary>
        private bool DoesAxleHaveToeCamberValues(IMeasureAxle axle)
        {
            return !double.IsNaN(axle.LeftWheel.Toe) && !double.IsNaN(axle.RightWheel.Toe) && !double.IsNaN(axle.LeftWheel.Camber) && !double.IsNaN(axle.RightWheel.Camber);
        }

        /// <summary>
        /// Rebuilds Axles with one entry per axle in frame order, carrying its type, drive flag,
        /// zero-based frame number and selection. _numberOfAxles becomes the total axle count, so
        /// the forward walk can reach every axle.
        /// </summary>
        private void UpdateAxles()
        {
            var axles = new List<AxleInfo>();
            var vehicle = Global.DbHandler.CurrentOrder.Vehicle;
            RightHandDrive = vehicle.RightHandDrive;
            int frameNum = 0;
            int axleNum = 0;
            foreach (var frame in vehicle.FramesBefore)
            {
               
                foreach (var axle in frame.Axles)
                {
                    // AxleType is cast to the other enum by its underlying value, and SelectedMap
                    // must already hold this axle's zero-based index.
                    var axleInfo = new AxleInfo()
                        { Type = (VectorAxle.Axle.EnumAxleType)axle.AxleType, Driven = axle.Driven, FrameNumber = frameNum, WillBeMeasured = SelectedMap[axleNum++] == true};
                    axles.Add(axleInfo);

                }

                frameNum++;
            }

            Axles = axles;

            _numberOfAxles = Axles.Count;
        }

        /// <summary>
        /// Starts every axle as selected and records it in SelectedMap under a zero-based index
        /// running across frames. It marks the reference axle when the order uses an axle reference
        /// and the vehicle is not a van, then refreshes Axles so it matches the new list.
        /// </summary>
        internal void UpdateAxleList()
        {
            AxleList.Clear();
            var c = 0;
            var axleIndex = 0;
            foreach (var f in Global.DbHandler.CurrentOrder.Vehicle.FramesBefore)
            {
                for(int i = 0; i < f.Axles.Count; i++)
                {
                    var a = f.Axles[i];
                    var newAxle = new AxleListItem()
                    {
                        Click = AxleItemClicked,
                        Axle = a,
                        Selected = true,
                        AxleIndex = axleIndex++,
                        FrameIndex = c,
                        Type = a.AxleType,
                        RightSteered = Global.DbHandler.CurrentOrder.Vehicle.RightHandDrive
                    };
                    SelectedMap[newAxle.AxleIndex] = true;
                    if (_isVan)
                    {
                        //If van, check for any readings on the aftermeasurements
                        var afterAxle = Global.DbHandler.CurrentOrder.Vehicle.FramesAfter[c].Axles[i];
                        // Looks for toe on both wheels in either the before-frame or the
                        // after-frame; the value kept after the loop belongs to the last axle.
                        _lastAxleHaveMeasurements = ( !double.IsNaN(a.LeftWheel.Toe) && !double.IsNaN(a.RightWheel.Toe) ) ||
                                                    ( !double.IsNaN(afterAxle.LeftWheel.Toe) && !double.IsNaN(afterAxle.RightWheel.Toe) );
                    }
                    
                    if (a.ReferenceAxle && Global.DbHandler.CurrentOrder.ReferenceType == ReferenceType.Axle && !_isVan)
                    {
                        ReferenceAxle = newAxle;
                    }
                    AxleList.Add(newAxle);
                }
                c++;
            }
            
            IsNextButtonEnabled = true;

            UpdateAxles();
        }

        private void AxleItemClicked(object o)
        {
            if (!(o is AxleListItem ala))
                return;

            // For a van whose last axle has no stored toe readings, a click on the highest-index
            // axle is ignored.
            if (_isVan && !_lastAxleHaveMeasurements)
            {
                var maxIdx = AxleList.Max(x => x.AxleIndex);
                if (ala.AxleIndex == maxIdx)
                {
                    // Not going to allow deselecting last axle if this is a van,
                    // since it will break the state machine.
                    return;
                }
            }
            
            foreach (var axle in AxleList)
            {
                if (axle.AxleIndex == ala.AxleIndex)
                {
                    // The reference axle can be toggled only when some reference axle already has
                    // full toe and camber values; any other axle can always be toggled. List flag
                    // and SelectedMap change together.
                    if (DoesReferenceAxleHaveToeAndCamberValues() || axle != ReferenceAxle)
                    {
                        axle.Selected = !axle.Selected;
                        SelectedMap[ala.AxleIndex] = axle.Selected;
                    }
                }
            }
            
            
            
            // Next stays enabled while at least one axle is selected.
            IsNextButtonEnabled = SelectedMap.Any(x => x.Value);
        }

        /// <summary>
        /// Accepted band for RollNumber, in degrees either side of half a turn.
        /// </summary>
        private static readonly Limit RollLimitDegrees = new Limit(-5, 5);

        /// <summary>
        /// The button count matches the highest step number in the numbering tables: 9 with
        /// rollback, 7 without.
        /// </summary>
        private void UpdateNoOfButtons()
        {
            if (RollBackProcedure())
                NoOfButtons = 9;
            else
                NoOfButtons = 7;
        }

        /// <summary>
        /// Idle and Exit have no step number, and StateToIndex returns -1 for them.
        /// </summary>
        public enum States
        {
            Idle,
            SelectAxles,
            MeasureRightFront,
            MeasureRightRear,
            MeasureRightRefBlock,
            MoveRightCamera,
            MeasureLeftFront,
            MeasureLeftRear,
            MeasureLeftRefBlock,
            MoveLeftCamera,
            RollVehicle,
            ShowResult,
            AlignCamera,
            RollVehicleBack,
            Exit
        }

        public enum Trigger
        {
            Idle,
            Init,
            ButtonPressed,
            ValueReceived,
            Next,
            RollBackProcedure,
            ChangeSide,
            StartAdjust,
            MoveFinished,
            Finished
        }
    }
}
