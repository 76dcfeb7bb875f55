/*
 * Runs the guided frame measurement as a Stateless state machine. It either collects four clicked
 * camera readings in five aiming steps, or rebuilds the result from frame points already stored on
 * the current order's frame. From those points it computes front and rear cross sections and a
 * reference. Each later reading is compensated against that reference and shown in
 * MeasuredPointPairs. While the result state is active, front-target messages drive a live bending
 * display, and the user can add sections, remove them or pick two new reference sections. Saving
 * writes every row back as a group of five frame points and leaves through the Exit state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Data;
using System.Windows.Input;
using CALVENIA.CamAligner.HtmlContainerUtils.FrameMeasure;
using CALVENIA.CamAligner.Pages.FramePages.Measurement.Models;
using CALVENIA.CamAligner.Pages.FramePages.Measurement.Utility;
using CALVENIA.CamAligner.Persistence.Enums;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.CamAligner.Sound;
using CALVENIA.WPFUtilities.MVVMBase;
using Stateless;
using Stateless.Graph;
using CallaRio.CameraController.Adapter.Calculations;
using CallaRio.CameraController.Adapter.Calculations.Models;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Controller.Api;

namespace CALVENIA.CamAligner.Pages.FramePages.Measurement
{
    using Math = System.Math;

    public class MeasurementPage_ViewModel : MeasurementFlowViewModelBase<MeasurementPage_ViewModel.States, MeasurementPage_ViewModel.Trigger>
    {
        /// <summary>
        /// Maps each States name to the value StateToIndex returns for it. It is static and is
        /// rebuilt by every constructor call.
        /// </summary>
        internal static Dictionary<string, int> ConversionValues;

        /// <summary>
        /// Clicked camera readings, keyed by the step state that was active when the click arrived.
        /// EnterStep6Result reads the entries for steps 1 to 5, and Reset replaces the whole
        /// dictionary.
        /// </summary>
        private Dictionary<States, CameraDataMessage> _messagesDict;

        /// <summary>
        /// Calculation model built by CreateMeasurementPoints. Every later cross section is
        /// computed against it, so it must be set before live values or TakeCurrentValues are used.
        /// </summary>
        private PointsMeasurementCalculationModel _pointsMeasurementCalculationModel;

        /// <summary>
        /// Most recent front-left and front-right readings received in the result state. Both must
        /// be non-null before a live section can be computed.
        /// </summary>
        private CameraDataMessage _lastLeftMessage;
        private CameraDataMessage _lastRightMessage;
        /// <summary>
        /// Sender ids recorded from the clicked readings in steps 1 and 2. Reset sets both to -1,
        /// and they keep that value on the path that loads stored points.
        /// </summary>
        private int _cameraId1;
        private int _cameraId2;
        /// <summary>
        /// Scale widths taken from the saved points of groups 0 and 1 in Reset. They fall back to
        /// 500 when a group is absent.
        /// </summary>
        private double _defaultFrontWidth;
        private double _defaultRearWidth;
        /// <summary>
        /// Horizontal-angle offset added to readings from the camera of steps 1, 4 and 5. It is
        /// computed in EnterStep6Result or read from the stored frame data.
        /// </summary>
        private double _betaDiff;
        /// <summary>
        /// Frame data that SaveFrameData persists. It is loaded from the frame, or created by
        /// SetFrameData when none was stored.
        /// </summary>
        private FrameDataModel _frameDataModel;

        /// <summary>
        /// The frame being measured. Reset takes it from the current order's vehicle, and SaveAsync
        /// and the load path read and write its points.
        /// </summary>
        private IMeasureFrame _frame;

        /// <summary>
        /// Uncompensated cross sections sorted by distance. A row in MeasuredPointPairs is matched
        /// to its entry here by rounding the section's distance to two decimals and comparing it
        /// with the row's Distance.
        /// </summary>
        private readonly List<FrameCrossSection> _rawCrossSections;
        /// <summary>
        /// Reference computed from the two reference sections. CompensateReference uses it on every
        /// section that is displayed.
        /// </summary>
        private ReferenceLines _referenceParameters;
        /// <summary>
        /// Rounded distances of the stored reference sections still waiting to be marked. They are
        /// consumed one at a time, starting from the front of the list.
        /// </summary>
        private List<double> _newReferenceDistances;

        #region properties

        private bool _isSaveVisible;

        public bool IsSaveVisible
        {
            get => _isSaveVisible;
            set
            {
                _isSaveVisible = value;
                NotifyPropertyChanged("IsSaveVisible");
            }
        }

        private bool _isSaveEnabled;

        public bool IsSaveEnabled
        {
            get => _isSaveEnabled;
            set
            {
                _isSaveEnabled = value;
                NotifyPropertyChanged("IsSaveEnabled");
            }
        }

        private bool _isRestartVisible;

        public bool IsRestartVisible
        {
            get => _isRestartVisible;
            set
            {
                _isRestartVisible = value;
                NotifyPropertyChanged("IsRestartVisible");
            }
        }

        private bool _isNextVisible;

        public bool IsNextVisible
        {
            get => _isNextVisible;
            set
            {
                _isNextVisible = value;
                NotifyPropertyChanged("IsNextVisible");
            }
        }

        private bool _isResultViewVisible;

        /// <summary>
        /// Setting this also raises a change for IsInstructionImageVisible, because that property
        /// is derived from this one and from IsHtmlControlVisible.
        /// </summary>
        public bool IsResultViewVisible
        {
            get => _isResultViewVisible;
            set
            {
                _isResultViewVisible = value;

                NotifyPropertyChanged("IsResultViewVisible");
                NotifyPropertyChanged("IsInstructionImageVisible");
            }
        }

        private bool _isHtmlControlVisible;

        public bool IsHtmlControlVisible
        {
            get => _isHtmlControlVisible;
            set
            {
                _isHtmlControlVisible = value;

                NotifyPropertyChanged("IsHtmlControlVisible");
                NotifyPropertyChanged("IsInstructionImageVisible");
            }
        }

        /// <summary>
        /// The instruction image shows only while neither the HTML control nor the result view is
        /// visible.
        /// </summary>
        public bool IsInstructionImageVisible => !IsHtmlControlVisible && !IsResultViewVisible;

        /// <summary>
        /// Lock object passed to WPF collection synchronization, so bindings and writers share one
        /// lock when the list changes.
        /// </summary>
        private readonly object _measuredPointsLock = new object();

        private MeasuredPointPairViewModelList _measuredPointPairs;

        /// <summary>
        /// Replacing the list moves the ModelChanged handler and the collection synchronization
        /// over to the new instance. The new value must not be null, because it is registered
        /// before anything else is done with it.
        /// </summary>
        public MeasuredPointPairViewModelList MeasuredPointPairs
        {
            get => _measuredPointPairs;
            set
            {
                // Detaching from the old list keeps its events from reaching this view model after
                // it has been replaced.
                if (_measuredPointPairs != null)
                {
                    _measuredPointPairs.ModelChanged -= MeasuredPointPairsOnModelChanged;
                    BindingOperations.DisableCollectionSynchronization(_measuredPointPairs);
                }

                _measuredPointPairs = value;
                BindingOperations.EnableCollectionSynchronization(_measuredPointPairs, _measuredPointsLock);
                _measuredPointPairs.ModelChanged += MeasuredPointPairsOnModelChanged;

                NotifyPropertyChanged(nameof(MeasuredPointPairs));
            }
        }

        private double _currentSideBending;

        public double CurrentSideBending
        {
            get => _currentSideBending;
            set
            {
                _currentSideBending = value;
                NotifyPropertyChanged("CurrentSideBending");
            }
        }

        private double _currentVerticalBending;

        public double CurrentVerticalBending
        {
            get => _currentVerticalBending;
            set
            {
                _currentVerticalBending = value;
                NotifyPropertyChanged("CurrentVerticalBending");
            }
        }

        private double _currentDistance;

        public double CurrentDistance
        {
            get => _currentDistance;
            set
            {
                _currentDistance = value;
                NotifyPropertyChanged(nameof(CurrentDistance));
            }
        }

        private double _currentLeftHeightDiff;

        public double CurrentLeftHeightDiff
        {
            get => _currentLeftHeightDiff;
            set
            {
                _currentLeftHeightDiff = value;
                NotifyPropertyChanged(nameof(CurrentLeftHeightDiff));
            }
        }

        private double _currentRightHeightDiff;

        public double CurrentRightHeightDiff
        {
            get => _currentRightHeightDiff;
            set
            {
                _currentRightHeightDiff = value;
                NotifyPropertyChanged(nameof(CurrentRightHeightDiff));
            }
        }

        private double _frameLength;

        public double FrameLength
        {
            get => _frameLength;
            set
            {
                _frameLength = value;
                NotifyPropertyChanged(nameof(FrameLength));
            }
        }

        private double _twist;

        public double Twist
        {
            get => _twist;
            set
            {
                _twist = value;
                NotifyPropertyChanged(nameof(Twist));
            }
        }

        private MeasureFrameHtmlAction _htmlAction;

        public MeasureFrameHtmlAction HtmlAction
        {
            get => _htmlAction;
            set
            {
                _htmlAction = value;
                NotifyPropertyChanged(nameof(HtmlAction));
            }
        }

        #endregion

        public ICommand TakeValueCommand { get; }

        public ICommand SaveCommand { get; }

        /// <summary>
        /// The point list is set before SetupStateMachine runs, so its ModelChanged handler is
        /// attached before any state can add rows.
        /// </summary>
        public MeasurementPage_ViewModel() : base(States.Idle, Trigger.Idle, "frameMain")
        {
            MeasuredPointPairs = new MeasuredPointPairViewModelList();

            SaveCommand = new AsyncCommand(SaveAsync);
            TakeValueCommand = new AsyncCommand(TakeCurrentValues);

            SetupStateMachine();

            // Enumerates every declared States value, so each state name gets an entry, including
            // Exit and Abort.
            ConversionValues = Enum.GetValues(typeof(States)).Cast<States>().ToDictionary(state => state.ToString(), StateToIndex);

            _rawCrossSections = new List<FrameCrossSection>();
            _newReferenceDistances = new List<double>();
        }

        /// <summary>
        /// Wires the flow Idle → InstructionStep → steps 1 to 5 → Step6Result, plus a direct Idle →
        /// Step6Result path for stored points. Each active state sends Previous to Exit and Idle to
        /// Abort. Abort returns to Idle on its own. Idle's entry and exit actions detach and attach
        /// the camera handler, so camera messages are handled only outside Idle.
        /// </summary>
        private void SetupStateMachine()
        {
            StateMachine.Configure(States.Idle)
                .PermitReentry(Trigger.Idle)
                .Permit(Trigger.Init, States.InstructionStep)
                .Permit(Trigger.InitToResult, States.Step6Result)
                .Ignore(Trigger.ValueReceived)
                .Ignore(Trigger.ButtonPressed)
                .OnEntry(StopCameras)
                .OnExit(StartCameras);

            // The first ValueReceived is ignored here, so a click before Next is pressed cannot
            // skip step 1.
            StateMachine.Configure(States.InstructionStep)
                .Permit(Trigger.Next, States.Step1AimCamera1CloseLeft)
                .Permit(Trigger.Previous, States.Exit)
                .Permit(Trigger.Idle, States.Abort)
                .Ignore(Trigger.ValueReceived)
                .OnEntry(InstructionStep);

            StateMachine.Configure(States.Step1AimCamera1CloseLeft)
                .Permit(Trigger.ValueReceived, States.Step2AimCamera2CloseLeft)
                .Permit(Trigger.Previous, States.Exit)
                .Permit(Trigger.PrerequisitesNotMet, States.Exit)
                .Permit(Trigger.Idle, States.Abort)
                .OnEntry(EnterStep1AimCamera1CloseLeft);

            StateMachine.Configure(States.Step2AimCamera2CloseLeft)
                .Permit(Trigger.Previous, States.Exit)
                .Permit(Trigger.ValueReceived, States.Step3AimCamera2FarLeft)
                .Permit(Trigger.Idle, States.Abort)
                .OnEntry(EnterStep2AimCamera2CloseLeft);

            StateMachine.Configure(States.Step3AimCamera2FarLeft)
                .Permit(Trigger.Previous, States.Exit)
                .Permit(Trigger.ValueReceived, States.Step4AimCamera1CloseRight)
                .Permit(Trigger.Idle, States.Abort)
                .OnEntry(EnterStep3AimCamera2FarLeft);

            StateMachine.Configure(States.Step4AimCamera1CloseRight)
                .Permit(Trigger.Previous, States.Exit)
                .Permit(Trigger.ValueReceived, States.Step5AimCamera1FarRight)
                .Permit(Trigger.Idle, States.Abort)
                .OnEntry(EnterStep4AimCamera1CloseRight);


            StateMachine.Configure(States.Step5AimCamera1FarRight)
                .Permit(Trigger.Previous, States.Exit)
                .Permit(Trigger.ValueReceived, States.Step6Result)
                .Permit(Trigger.Idle, States.Abort)
                .OnEntry(EnterStep5AimCamera1FarRight);


            // Next restarts from the instruction step. The entry action depends on how the state
            // was reached: InitToResult rebuilds from stored points, and ValueReceived builds from
            // the five step readings.
            StateMachine.Configure(States.Step6Result)
                .Permit(Trigger.Previous, States.Exit)
                .Permit(Trigger.Next, States.InstructionStep)
                .Permit(Trigger.Idle, States.Abort)
                .Ignore(Trigger.ValueReceived)
                .OnEntryFrom(Trigger.InitToResult, EnterStep6FromStart)
                .OnEntryFrom(Trigger.ValueReceived, EnterStep6Result);
            StateMachine.Configure(States.Exit)
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(Exit);

            // EnterAbort resets the page and fires Next itself, so Abort only passes straight
            // through on the way to Idle.
            StateMachine.Configure(States.Abort)
                .Permit(Trigger.Next, States.Idle)
                .OnEntry(EnterAbort);

            // Outside Release mode, the configured graph is written as DOT text to a folder under
            // the current working directory.
            if (Global.CurrentRunMode == Global.RunMode.Release)
                return;
            string graph = UmlDotGraph.Format(StateMachine.GetInfo());
            Directory.CreateDirectory("StateMachineUMLs");
            File.WriteAllText("StateMachineUMLs/AlignToeLeftRight_UMLGraph.txt", graph);
        }

        /// <summary>
        /// Writes every row, nearest first, as one group of five frame points: left vertical, left
        /// horizontal, right vertical, right horizontal, then a reference marker. It then stores
        /// the frame data and leaves through Exit.
        /// </summary>
        private async void SaveAsync()
        {
            // Stored points are replaced, not merged, so rows the user removed are gone after
            // saving.
            _frame.ClearFramePoints();
            foreach (var viewModel in MeasuredPointPairs.OrderBy(x => x.Distance))
            {
                var pairData = viewModel.PairData;
                int group = _frame.NextFramePointGroup();
                // Group 1 is written with the front width and every other group with the rear
                // width, matching the groups Reset reads the widths from.
                double scaleValue = group == 1 ? _defaultFrontWidth : _defaultRearWidth;
                _frame.AddFramePoint(group, AngleOrientation.LeftVertical, pairData.LeftPointModel.Alpha, pairData.LeftPointModel.Z, scaleValue);
                _frame.AddFramePoint(group, AngleOrientation.LeftHorizontal, pairData.LeftPointModel.Beta, pairData.LeftPointModel.Z, scaleValue);
                _frame.AddFramePoint(group, AngleOrientation.RightVertical, pairData.RightPointModel.Alpha, pairData.RightPointModel.Z, scaleValue);
                _frame.AddFramePoint(group, AngleOrientation.RightHorizontal, pairData.RightPointModel.Beta, pairData.RightPointModel.Z, scaleValue);
                // The marker's scale value flags a reference row: 1 for a reference and -1
                // otherwise. EnterStep6FromStart counts a group as a reference when this value is
                // above zero.
                _frame.AddFramePoint(group, AngleOrientation.Reference, 0, 0, viewModel.IsReference ? 1 : -1);
            }


            SaveFrameData();
            await StateMachine.FireAsync(Trigger.Previous);
        }

        /// <summary>
        /// Adds the live section as a new row. It does nothing until both front readings exist and
        /// the live values are numbers. Those values are NaN when the two readings' Z values differ
        /// by 0.2 or more.
        /// </summary>
        private void TakeCurrentValues()
        {
            if (_lastLeftMessage == null || _lastRightMessage == null)
                return;
            if (double.IsNaN(CurrentSideBending) || double.IsNaN(CurrentVerticalBending) || double.IsNaN(CurrentDistance))
                return;
            var leftPoint = createCompensatedPoint(_lastLeftMessage, 0);
            var rightPoint = createCompensatedPoint(_lastRightMessage, _betaDiff);
            // The raw section is always computed with the rear frame width, whatever the distance.
            var misalignment = PointsCalculator.CalculateCrossSection(_pointsMeasurementCalculationModel, leftPoint, rightPoint, _pointsMeasurementCalculationModel.FrameInformation.RearFrameWidth);

            // Drops the reading when exactly one stored section has the same distance rounded to
            // two decimals. For example, 1.234 and 1.231 both round to 1.23, so the second is
            // ignored.
            if (_rawCrossSections.Where(x => Math.Round(x.Distance, 2) == Math.Round(misalignment.Distance, 2)).Count() == 1)
                return;
            _rawCrossSections.Add(misalignment);
            // Keeps the raw list in distance order, the same order in which the rows are
            // displayed.
            _rawCrossSections.Sort((x, y) => x.Distance.CompareTo(y.Distance));
            var compensatedSection = PointsCalculator.CompensateReference(misalignment, _referenceParameters, true);
            // A section measured beyond the current length extends FrameLength and the frame
            // data's length.
            if (compensatedSection.Distance > FrameLength)
                UpdateFrameLength(compensatedSection.Distance);
            var pairData = new MeasuredFramePointPairData(compensatedSection, leftPoint, rightPoint);
            MeasuredPointPairs.Add(new MeasuredPointPairViewModel(_defaultRearWidth, false, pairData, Remove));
        }

        /// <summary>
        /// Rebuilds the left and right points from one saved group. Both Z values come from the
        /// horizontal entries. First throws when any of the four angle orientations is missing from
        /// the group.
        /// </summary>
        private (PointModel, PointModel) CreatePointModelFromPointGroup(List<IMeasureFramePoint> group)
        {
            var c1h = group.First(x => x.AngleOrientation == AngleOrientation.LeftHorizontal).Angle;
            var c1v = group.First(x => x.AngleOrientation == AngleOrientation.LeftVertical).Angle;
            var c1Z = group.First(x => x.AngleOrientation == AngleOrientation.LeftHorizontal).Distance;
            var c2h = group.First(x => x.AngleOrientation == AngleOrientation.RightHorizontal).Angle;
            var c2v = group.First(x => x.AngleOrientation == AngleOrientation.RightVertical).Angle;
            var c2Z = group.First(x => x.AngleOrientation == AngleOrientation.RightHorizontal).Distance;
            var point1 = new PointModel(c1h, c1v, c1Z);
            var point2 = new PointModel(c2h, c2v, c2Z);
            return (point1, point2);
        }

        private void EnterAbort()
        {
            Reset();
            // Fired from inside the entry action, so Abort never stays active and the machine
            // continues to Idle.
            StateMachine.Fire(Trigger.Next);
        }

        /// <summary>
        /// Rebuilds the result from the frame's saved point groups without any new camera readings.
        /// The horizontal-angle offset comes from the stored frame data, or is 0 when there is
        /// none.
        /// </summary>
        private void EnterStep6FromStart()
        {
            var cameraConfiguration = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(true, false, true, true, true, true)
                .Build();
            DeviceService.ApplyCameraConfiguration(cameraConfiguration);

            IsRestartVisible = true;
            IsSaveVisible = true;
            IsSaveEnabled = true;

            _frameDataModel = LoadFrameData();
            _betaDiff = _frameDataModel?.BetaDiff ?? 0;
            // Groups the points by group number in ascending order. The indexing below relies on
            // each group keeping the point order SaveAsync writes.
            var pointGroups = _frame.FramePoints.GroupBy(x => x.PointGroup)
                .OrderBy(x => x.Key)
                .ToDictionary(x => x.Key, x => x.Select(mp => mp).ToList());

            // Reference groups are those whose marker point has a positive scale value, as
            // SaveAsync writes for rows flagged as references.
            var sectionGroups = pointGroups.Where(x => x.Value.Count(y => y.AngleOrientation == AngleOrientation.Reference && y.ScaleValue > 0) > 0);

            // With exactly two reference groups, the group whose first point lies farthest becomes
            // the front section and one whose first point is at or below zero becomes the rear.
            // All other positive distances become extra rows.
            if (sectionGroups.Count() == 2)
            {
                var sectionDistance = pointGroups.Max(x => x.Value[0].Distance);
                var frontPointGroup = pointGroups.Where(x => x.Value[0].Distance == sectionDistance);
                var rearPointGroup = pointGroups.Where(x => x.Value[0].Distance <= 0);
                var otherPointGroups = pointGroups.Where(x => x.Value[0].Distance != sectionDistance && x.Value[0].Distance > 0);

                var (frontLeft, frontRight) = CreatePointModelFromPointGroup(frontPointGroup.FirstOrDefault().Value);
                var (rearLeft, rearRight) = CreatePointModelFromPointGroup(rearPointGroup.FirstOrDefault().Value);

                var otherPoints = otherPointGroups.Select(x => CreatePointModelFromPointGroup(x.Value));
                var pointsBundle = new PointsMeasurementPointBundle(frontLeft, rearLeft, frontRight, rearRight, new PointModel());
                CreateMeasurementPoints(pointsBundle, otherPoints);
                foreach (var measuredSection in MeasuredPointPairs.Where(x => x.IsReference))
                    measuredSection.IsReference = false;
                _newReferenceDistances.Clear();
                foreach (var key in sectionGroups)
                {
                    // Indexes 0 and 2 are the left and right vertical points. For example, Z
                    // values 3.10 and 3.20 average to 3.15, and AverageRearDistance is then added.
                    // Distances at or below zero map to 0.
                    var distance = (key.Value[0].Distance + key.Value[2].Distance) / 2;
                    if (distance > 0)
                        distance += _frame.FrameData.AverageRearDistance;
                    else
                        distance = 0;
                    _newReferenceDistances.Add(Math.Round(distance, 2));
                }

                // Only the first reference distance is applied here. Marking that row makes
                // MeasuredPointPairsOnModelChanged take the next distance from the list.
                if (_newReferenceDistances.Count() > 0)
                {
                    var measuredSection = MeasuredPointPairs.Where(x => x.Distance == _newReferenceDistances.ElementAt(0)).FirstOrDefault();
                    if (measuredSection != null)
                    {
                        _newReferenceDistances.RemoveAt(0);
                        measuredSection.IsReference = true;
                    }
                }
            }
            else
            {
                // Without exactly two reference groups, the highest-numbered group alone is passed
                // to the two-point bundle. Every group except 0 and that one becomes an extra row.
                var maxGroupNumber = pointGroups.Max(x => x.Key);
                var pointgroup = CreatePointModelFromPointGroup(pointGroups[maxGroupNumber]);
                var otherPointGroup = pointGroups.Where(x => x.Key != 0 && x.Key != maxGroupNumber).Select(x => CreatePointModelFromPointGroup(x.Value));
                var pointsBundle = new PointsMeasurementPointBundle(pointgroup.Item1, pointgroup.Item2);
                CreateMeasurementPoints(pointsBundle, otherPointGroup);
            }

            IsResultViewVisible = true;
            IsHtmlControlVisible = false;
        }

        /// <summary>
        /// Builds the result from the readings stored in steps 1 to 5. The front points come from
        /// steps 3 and 5 and the rear points from steps 2 and 4.
        /// </summary>
        private void EnterStep6Result()
        {
            var cameraConfiguration = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(true, false, true, false, true, true)
                .Build();
            DeviceService.ApplyCameraConfiguration(cameraConfiguration, _cameraId2);

            IsHtmlControlVisible = false;
            IsRestartVisible = true;
            IsSaveVisible = true;
            IsSaveEnabled = true;

            // For example, step-1 and step-2 horizontal angles of 0.30 and 0.25 give an offset of
            // 0.05. The step-5 point gets +0.05 and the step-4 point gets -0.05.
            _betaDiff = calculateBetaDiff(_messagesDict[States.Step1AimCamera1CloseLeft], _messagesDict[States.Step2AimCamera2CloseLeft]);

            var frontPoint = createCompensatedPoint(_messagesDict[States.Step3AimCamera2FarLeft], 0);
            var frontPointRight = createCompensatedPoint(_messagesDict[States.Step5AimCamera1FarRight], _betaDiff);

            // Rear readings are taken with their Z mirrored, see createCompensatedPoint.
            var rearPoint = createCompensatedPoint(_messagesDict[States.Step2AimCamera2CloseLeft], 0, true);
            var rearPointRight = createCompensatedPoint(_messagesDict[States.Step4AimCamera1CloseRight], -_betaDiff, true);
            var pointsBundle = new PointsMeasurementPointBundle(frontPoint, rearPoint, frontPointRight, rearPointRight, new PointModel());
            // No extra sections exist yet, so only the front and rear rows are created.
            CreateMeasurementPoints(pointsBundle, new List<(PointModel, PointModel)>());
            IsResultViewVisible = true;
        }

        /// <summary>
        /// Returns the first reading's horizontal angle minus the second's.
        /// </summary>
        private double calculateBetaDiff(CameraDataMessage referenceData1, CameraDataMessage referenceData2)
        {
            var point1 = new PointModel(referenceData1);
            var point2 = new PointModel(referenceData2);
            return point1.Beta - point2.Beta;
        }

        /// <summary>
        /// Converts a reading into a point and adds betaDiff to its horizontal angle. It shifts Z
        /// by 0.045 away from zero. With reverseZ, Z is negated first: Z 2.0 gives 2.045, or -2.045
        /// when reversed.
        /// </summary>
        private PointModel createCompensatedPoint(CameraDataMessage frontData, double betaDiff, bool reverseZ = false)
        {
            var point = new PointModel(frontData);
            var zAdjust = reverseZ ? -0.045 : 0.045;
            var z = reverseZ ? -point.Z : point.Z;
            return new PointModel(point.Beta + betaDiff, point.Alpha, z + zAdjust);
        }

        private void EnterStep5AimCamera1FarRight()
        {
            HtmlAction = MeasureFrameHtmlAction.MeasureFrontRightCameraOne;
            var cameraConfiguration = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(true, false, false, true, true, true)
                .Build();
            DeviceService.ApplyCameraConfiguration(cameraConfiguration, _cameraId1);
        }

        private void EnterStep4AimCamera1CloseRight()
        {
            HtmlAction = MeasureFrameHtmlAction.MeasureRearRightCameraOne;
            var clearCameraConfiguration = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(false, false, false, false, false, false)
                .Build();
            var cameraConfiguration = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(false, true, false, true, true, true)
                .Build();
            DeviceService.ApplyCameraConfiguration(cameraConfiguration, _cameraId1);
            DeviceService.ApplyCameraConfiguration(clearCameraConfiguration, _cameraId2);
        }

        /// <summary>
        /// The configuration without an id is sent first and the camera-2 configuration second.
        /// </summary>
        private void EnterStep3AimCamera2FarLeft()
        {
            HtmlAction = MeasureFrameHtmlAction.MeasureFrontLeftCameraTwo;
            var clearCameraConfiguration = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(false, false, false, false, false, false)
                .Build();
            var cameraConfiguration = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(true, false, true, false, true, true)
                .Build();
            DeviceService.ApplyCameraConfiguration(clearCameraConfiguration);
            DeviceService.ApplyCameraConfiguration(cameraConfiguration, _cameraId2);
        }

        /// <summary>
        /// Sends the configuration without a camera id, then the cleared configuration to the
        /// camera id recorded in step 1.
        /// </summary>
        private void EnterStep2AimCamera2CloseLeft()
        {
            HtmlAction = MeasureFrameHtmlAction.MeasureRearLeftCameraTwo;
            var cameraConfiguration = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(false, true, true, false, true, true)
                .Build();
            var clearCameraConfiguration = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(false, false, false, false, false, false)
                .Build();
            DeviceService.ApplyCameraConfiguration(cameraConfiguration);
            DeviceService.ApplyCameraConfiguration(clearCameraConfiguration, _cameraId1);
        }

        private void InstructionStep()
        {
            IsHtmlControlVisible = false;
            IsNextVisible = true;
        }

        /// <summary>
        /// The first aiming step hides Next and shows the HTML guide. From here on, readings arrive
        /// only through camera clicks.
        /// </summary>
        private void EnterStep1AimCamera1CloseLeft()
        {
            IsNextVisible = false;
            IsHtmlControlVisible = true;
            HtmlAction = MeasureFrameHtmlAction.MeasureRearLeftCameraOne;
            var cameraConfiguration = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(false, true, true, false, true, true)
                .Build();
            DeviceService.ApplyCameraConfiguration(cameraConfiguration);
        }

        /// <summary>
        /// Detaching here means readings that arrive while Idle never reach the handler.
        /// </summary>
        private void StopCameras()
        {
            DeviceService.CameraMessage -= DeviceServiceOnCameraMessage;
        }

        private void StartCameras()
        {
            DeviceService.CameraMessage += DeviceServiceOnCameraMessage;
        }

        /// <summary>
        /// Readings without a target are ignored. In the result state every front-target reading
        /// updates the live values. In the aiming steps a reading counts only on a click whose
        /// button state changed. It is then stored under the current state and advances the machine
        /// with ValueReceived.
        /// </summary>
        private void DeviceServiceOnCameraMessage(object sender, CameraMessage e)
        {
            if (!e.ParsedData.GotTarget)
                return;
            if (StateMachine.State == States.Step6Result)
            {
                HandleResultStateCameraMessage(e);
                return;
            }

            if (!e.ParsedData.Misc.Clicked || !e.ParsedData.Misc.ButtonStateChanged)
                return;

            Player.Beep();
            // The camera ids are recorded before the machine moves on, because SetIds reads the
            // current state.
            SetIds(e.ParsedData);
            //we only accept values if we got a clicked event from the camera, to make sure we don't have movement mistakes, regarding out measurement
            _messagesDict[StateMachine.State] = e.ParsedData;
            StateMachine.Fire(Trigger.ValueReceived);
        }

        /// <summary>
        /// Keeps the latest front-left and front-right readings. Once both exist, it shows the live
        /// section offsets, or NaN when the two Z values are too far apart.
        /// </summary>
        private void HandleResultStateCameraMessage(CameraMessage cameraMessage)
        {
            var target = cameraMessage.ParsedData.T.Target;
            if (!target.IsFront())
                return;
            if (target.IsRight())
                _lastRightMessage = cameraMessage.ParsedData;
            else if (target.IsLeft())
                _lastLeftMessage = cameraMessage.ParsedData;

            if (_lastLeftMessage == null || _lastRightMessage == null)
                return;

            var leftPoint = createCompensatedPoint(_lastLeftMessage, 0);
            var rightPoint = createCompensatedPoint(_lastRightMessage, _betaDiff);

            // For example, Z values 3.10 and 3.25 differ by 0.15 and are accepted. Values 3.10 and
            // 3.35 differ by 0.25 and set NaN, which also blocks TakeCurrentValues.
            if (Math.Abs(leftPoint.Z - rightPoint.Z) < 0.2)
            {
                var misalignment = PointsCalculator.CalculateCrossSection(_pointsMeasurementCalculationModel, leftPoint, rightPoint, _pointsMeasurementCalculationModel.FrameInformation.RearFrameWidth);

                var compensatedSection = PointsCalculator.CompensateReference(misalignment, _referenceParameters, true);

                // The offsets are shown multiplied by 1000, the same scaling
                // CreateMeasurementPoints uses.
                CurrentSideBending = compensatedSection.HorizontalMisalignmentOffset * 1000;
                CurrentVerticalBending = compensatedSection.VerticalMisalignmentOffset * 1000;
                CurrentDistance = compensatedSection.Distance;
            }
            else
            {
                CurrentSideBending = double.NaN;
                CurrentVerticalBending = double.NaN;
                CurrentDistance = double.NaN;
            }
        }

        /// <summary>
        /// Reacts only to IsReference changes on a row. It keeps the Save button enabled while at
        /// least two rows are references. When a row is marked and the reference count is not
        /// exactly two, it clears the other rows' flags and applies the next queued reference
        /// distance. With exactly two references, it recomputes every section against them.
        /// </summary>
        private void MeasuredPointPairsOnModelChanged(object sender, MeasuredPointPairViewModelChangedEventArgs e)
        {
            if (e.PropertyChangedName != nameof(MeasuredPointPairViewModel.IsReference))
                return;

            // When only two rows exist, every row is disabled.
            if (MeasuredPointPairs.Count() == 2)
            {
                foreach (var measuredSection in MeasuredPointPairs)
                    measuredSection.IsEnabled = false;
            }

            var currentReferences = MeasuredPointPairs.Where(x => x.IsReference);
            IsSaveEnabled = currentReferences.Count() >= 2;

            // Clearing a flag ends here after the Save state is refreshed. This is also where the
            // nested calls caused by the clearing loop below stop.
            if (e.PointPairViewModel.IsNotReference)
                return;

            // For example, a third row marked while two are already references gives a count of 3.
            // The other two are cleared and only the newly marked row remains a reference.
            if (currentReferences.Count() != 2)
            {
                foreach (var measuredSection in MeasuredPointPairs)
                {
                    if (measuredSection == e.PointPairViewModel)
                        continue;
                    measuredSection.IsReference = false;
                }

                if (_newReferenceDistances.Count() > 0)
                {
                    var measuredSection = MeasuredPointPairs.Where(x => x.Distance == _newReferenceDistances.ElementAt(0)).FirstOrDefault();
                    if (measuredSection != null)
                    {
                        _newReferenceDistances.RemoveAt(0);
                        measuredSection.IsReference = true;
                    }
                }
            }
            else
            {
                // The first reference is the nearer of the two, because the rows are kept sorted
                // by distance.
                var otherSections = MeasuredPointPairs.Where(x => !x.IsReference);
                UpdateReference(currentReferences.ElementAt(0), currentReferences.ElementAt(1), otherSections);
            }
        }

        /// <summary>
        /// Records the sender of the step-1 click as camera 1 and the sender of the step-2 click as
        /// camera 2. Other states record nothing.
        /// </summary>
        private void SetIds(CameraDataMessage message)
        {
            switch (StateMachine.State)
            {
                case States.Step1AimCamera1CloseLeft:
                    _cameraId1 = message.SenderId;
                    break;
                case States.Step2AimCamera2CloseLeft:
                    _cameraId2 = message.SenderId;
                    break;
            }
        }

        /// <summary>
        /// Builds the calculation model and reference from the front and rear points, then replaces
        /// all rows and raw sections. The rear and front rows are references, and each extra point
        /// pair becomes a non-reference row computed with the rear width.
        /// </summary>
        private void CreateMeasurementPoints(PointsMeasurementPointBundle pointsBundle, IEnumerable<(PointModel, PointModel)> otherPoints)
        {
            var frameInformation = new PointsMeasurementFrameInformation(_defaultFrontWidth, _defaultRearWidth, _frame.ScaleDist);
            _pointsMeasurementCalculationModel = PointsCalculator.CreateCalculationModel(pointsBundle, frameInformation, _frameDataModel);
            // Frame data is created from the fresh model only when none was loaded, so stored data
            // is kept as it is.
            if (_frameDataModel == null)
                SetFrameData();
            var frontSection = PointsCalculator.CalculateCrossSection(_pointsMeasurementCalculationModel, pointsBundle.FrontLeft, pointsBundle.FrontRight, _pointsMeasurementCalculationModel.FrameInformation.FrontFrameWidth);
            var rearSection = PointsCalculator.CalculateCrossSection(_pointsMeasurementCalculationModel, pointsBundle.RearLeft, pointsBundle.RearRight, _pointsMeasurementCalculationModel.FrameInformation.RearFrameWidth);
            // The rear section's horizontal offset is zeroed before the reference is computed from
            // it.
            rearSection.HorizontalMisalignmentOffset = 0;
            // The two references are compensated with the flag set to false, while extra sections
            // use true, here and in UpdateReference.
            _referenceParameters = PointsCalculator.CalculateReference(rearSection, frontSection);

            var compensatedFrontSection = PointsCalculator.CompensateReference(frontSection, _referenceParameters, false);
            var compensatedRearSection = PointsCalculator.CompensateReference(rearSection, _referenceParameters, false);

            var frontPointPair = new MeasuredFramePointPairData(compensatedFrontSection, pointsBundle.FrontLeft, pointsBundle.FrontRight);
            var rearPointPair = new MeasuredFramePointPairData(compensatedRearSection, pointsBundle.RearLeft, pointsBundle.RearRight);
            // The bending shown is the front section's uncompensated offset, scaled by 1000.
            CurrentSideBending = frontSection.HorizontalMisalignmentOffset * 1000;
            CurrentVerticalBending = frontSection.VerticalMisalignmentOffset * 1000;
            FrameLength = _pointsMeasurementCalculationModel.DistancesModel.Length;
            Twist = _pointsMeasurementCalculationModel.AngleModel.Twist * 1000;

            var frontViewModel = new MeasuredPointPairViewModel(_defaultFrontWidth, true, frontPointPair, Remove);
            // The rear row gets no removal callback, while the front row and extra rows get
            // Remove.
            var rearViewModel = new MeasuredPointPairViewModel(_defaultRearWidth, true, rearPointPair, null);

            var rawSections = new List<FrameCrossSection> { rearSection, frontSection };
            var sections = new List<MeasuredPointPairViewModel> { rearViewModel, frontViewModel };

            foreach (var (pointleft, pointright) in otherPoints)
            {
                var section = PointsCalculator.CalculateCrossSection(_pointsMeasurementCalculationModel, pointleft, pointright, _pointsMeasurementCalculationModel.FrameInformation.RearFrameWidth);
                rawSections.Add(section);

                var pairData = new MeasuredFramePointPairData(PointsCalculator.CompensateReference(section, _referenceParameters, true), pointleft, pointright);

                var viewModel = new MeasuredPointPairViewModel(_defaultRearWidth, false, pairData, Remove);
                sections.Add(viewModel);
            }

            // Both lists are rebuilt in distance order, so the rounded-distance lookups stay
            // aligned with the rows.
            _rawCrossSections.Clear();
            _rawCrossSections.AddRange(rawSections.OrderBy(x => x.Distance));
            MeasuredPointPairs.Clear();
            MeasuredPointPairs.AddRange(sections.OrderBy(x => x.Distance));
        }

        /// <summary>
        /// Removes a row and its raw section, then sets the frame length to the largest distance
        /// among the remaining rows.
        /// </summary>
        public bool Remove(MeasuredPointPairViewModel item)
        {
            var toDelete = _rawCrossSections.Where(x => Math.Round(x.Distance, 2) == item.Distance).FirstOrDefault();
            _rawCrossSections.Remove(toDelete);
            MeasuredPointPairs.Remove(item);
            UpdateFrameLength(MeasuredPointPairs.Max(x => x.Distance));
            return true;
        }

        /// <summary>
        /// Keeps the displayed length and the frame data's length equal, so the saved data carries
        /// the same value.
        /// </summary>
        private void UpdateFrameLength(double newLength)
        {
            FrameLength = newLength;
            _frameDataModel.Length = newLength;
        }

        /// <summary>
        /// Recomputes the reference from the raw sections of the two given rows. It writes
        /// compensated sections back into each row's data and rebuilds the list in distance order.
        /// </summary>
        private void UpdateReference(MeasuredPointPairViewModel firstReference, MeasuredPointPairViewModel secondReference, IEnumerable<MeasuredPointPairViewModel> OtherSections)
        {
            var firstCrossSection = _rawCrossSections.Where(x => Math.Round(x.Distance, 2) == firstReference.Distance).FirstOrDefault();
            var secondCrossSection = _rawCrossSections.Where(x => Math.Round(x.Distance, 2) == secondReference.Distance).FirstOrDefault();

            _referenceParameters = PointsCalculator.CalculateReference(firstCrossSection, secondCrossSection);
            var compensatedFirst = PointsCalculator.CompensateReference(firstCrossSection, _referenceParameters, false);
            firstReference.PairData.CrossSection = compensatedFirst;

            var compensatedSecond = PointsCalculator.CompensateReference(secondCrossSection, _referenceParameters, false);
            secondReference.PairData.CrossSection = compensatedSecond;

            // The references are rebuilt first and the other sections after them. The final sort
            // restores distance order.
            var sections = new List<MeasuredPointPairViewModel> { firstReference, secondReference };

            foreach (var section in OtherSections)
            {
                var crossSection = _rawCrossSections.Where(x => Math.Round(x.Distance, 2) == section.Distance).FirstOrDefault();
                var compensatedSection = PointsCalculator.CompensateReference(crossSection, _referenceParameters, true);
                section.PairData.CrossSection = compensatedSection;
                sections.Add(section);
            }

            MeasuredPointPairs.Clear();
            MeasuredPointPairs.AddRange(sections.OrderBy(x => x.Distance));
        }

        /// <summary>
        /// Reset the physical state of the Page
        /// </summary>
        private void Reset()
        {
            // Clears the page's measurement state and reloads the frame from the current order.
            MeasuredPointPairs.Clear();
            _rawCrossSections.Clear();
            _referenceParameters = null;

            _cameraId1 = -1;
            _cameraId2 = -1;
            _messagesDict = new Dictionary<States, CameraDataMessage>();

            // The frame is read here, so Reset must run before anything that uses _frame,
            // including the width defaults below.
            _frame = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore;

            _lastLeftMessage = null;
            _lastRightMessage = null;
            IsSaveVisible = false;
            IsRestartVisible = false;
            IsNextVisible = false;
            IsResultViewVisible = false;


            _betaDiff = 0;
            _frameDataModel = null;
            _pointsMeasurementCalculationModel = null;

            // The rear width comes from group 0 and the front width from group 1, with 500 when
            // the group has no point.
            _defaultRearWidth = _frame.FramePoints.FirstOrDefault(x => x.PointGroup == 0)?.ScaleValue ?? 500;
            _defaultFrontWidth = _frame.FramePoints.FirstOrDefault(x => x.PointGroup == 1)?.ScaleValue ?? 500;
        }

        #region State Step Methods

        /// <summary>
        /// Resets before firing Next. From the result state this restarts at the instruction step
        /// with empty lists.
        /// </summary>
        protected override async Task NextStepAsync(object obj)
        {
            Reset();
            await StateMachine.FireAsync(Trigger.Next);
        }

        /// <summary>
        /// Every active step sends Previous to the Exit state.
        /// </summary>
        protected override async Task PreviousStepAsync(object obj)
        {
            await StateMachine.FireAsync(Trigger.Previous);
        }
        #endregion

        /// <summary>
        /// Resets, then chooses the entry path. When groups 0 and 1 each have 4 or 5 points with
        /// numeric angle and distance, the stored result is loaded. Otherwise the guided steps
        /// start. The trigger is fired before the base activation runs.
        /// </summary>
        public override Task ActivateAsync()
        {
            Reset();

            // Points with a NaN angle or distance are not counted. A group holding a NaN point can
            // therefore fall below four points and force a new measurement.
            var pointGroups = _frame.FramePoints.Where(x => !double.IsNaN(x.Angle) && !double.IsNaN(x.Distance)).GroupBy(x => x.PointGroup)
                .ToDictionary(x => x.Key, x => x.Select(mp => mp).ToList());

            if (pointGroups.TryGetValue(0, out var group) && (group.Count == 5 || group.Count == 4)
                && pointGroups.TryGetValue(1, out var secondgroup) && (secondgroup.Count == 5 || secondgroup.Count == 4))
                StateMachine.Fire(Trigger.InitToResult);
            else
                StateMachine.Fire(Trigger.Init);

            return base.ActivateAsync();
        }

        /// <summary>
        /// Copies the horizontal-angle offset and the model's toe, tilt and distance values into a
        /// new frame data object. Nothing happens when no model exists.
        /// </summary>
        private void SetFrameData()
        {
            if (_pointsMeasurementCalculationModel != null)
                _frameDataModel = new FrameDataModel
                {
                    BetaDiff = _betaDiff,
                    LeftToe = _pointsMeasurementCalculationModel.AngleModel.LeftToe,
                    RightToe = _pointsMeasurementCalculationModel.AngleModel.RightToe,
                    RearTilt = _pointsMeasurementCalculationModel.AngleModel.RearTilt,
                    AverageRearDistance = _pointsMeasurementCalculationModel.DistancesModel.AverageRearDistance,
                    Length = _pointsMeasurementCalculationModel.DistancesModel.Length,
                };
        }

        private FrameDataModel LoadFrameData()
        {
            return _frame.FrameData;
        }

        /// <summary>
        /// Null frame data is not written, so the frame keeps whatever data it already had.
        /// </summary>
        private void SaveFrameData()
        {
            if (_frameDataModel != null)
                _frame.FrameData = _frameDataModel;
        }

        /// <summary>
        /// Returns the help text for each guided state and an empty string for the other states.
        /// Steps 3 and 5 return the same text.
        /// </summary>
        protected override string FetchInstruction(States viewState)
        {
            switch (viewState)
            {
                case States.InstructionStep:
                    return Language.CA_FrameMeasurement_HelpTexts_7;
                case States.Step1AimCamera1CloseLeft:
                    return Language.CA_FrameMeasurement_HelpTexts_1;
                case States.Step2AimCamera2CloseLeft:
                    return Language.CA_FrameMeasurement_HelpTexts_2;
                case States.Step3AimCamera2FarLeft:
                    return Language.CA_FrameMeasurement_HelpTexts_3;
                case States.Step4AimCamera1CloseRight:
                    return Language.CA_FrameMeasurement_HelpTexts_4;
                case States.Step5AimCamera1FarRight:
                    return Language.CA_FrameMeasurement_HelpTexts_3;
                case States.Step6Result:
                    return Language.CA_FrameMeasurement_HelpTexts_5;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Shows the result view only in Step6Result and sets the same HTML action that the step's
        /// entry method sets. Other states leave HtmlAction unchanged.
        /// </summary>
        protected override void SetHtmlPreview(States state)
        {
            IsResultViewVisible = state == States.Step6Result;
            switch (state)
            {
                case States.Step1AimCamera1CloseLeft:
                    HtmlAction = MeasureFrameHtmlAction.MeasureRearLeftCameraOne;
                    break;
                case States.Step2AimCamera2CloseLeft:
                    HtmlAction = MeasureFrameHtmlAction.MeasureRearLeftCameraTwo;
                    break;
                case States.Step3AimCamera2FarLeft:
                    HtmlAction = MeasureFrameHtmlAction.MeasureFrontLeftCameraTwo;

                    break;
                case States.Step4AimCamera1CloseRight:
                    HtmlAction = MeasureFrameHtmlAction.MeasureRearRightCameraOne;
                    break;
                case States.Step5AimCamera1FarRight:
                    HtmlAction = MeasureFrameHtmlAction.MeasureFrontRightCameraOne;
                    break;
            }
        }

        /// <summary>
        /// States of the measurement flow, with explicit values. Exit is -1 and lies outside the 0
        /// to 8 range used by the other states.
        /// </summary>
        public enum States
        {
            Idle = 0,
            Step1AimCamera1CloseLeft = 1,
            Step2AimCamera2CloseLeft = 2,
            Step3AimCamera2FarLeft = 3,
            Step4AimCamera1CloseRight = 4,
            Step5AimCamera1FarRight = 5,
            Step6Result = 6,
            Abort = 7,
            InstructionStep = 8,

            Exit = -1,
        }

        /// <summary>
        /// Triggers fired by the page and by camera messages. ButtonPressed is only ignored in
        /// Idle, and PrerequisitesNotMet is only permitted in step 1.
        /// </summary>
        public enum Trigger
        {
            Idle = 0,
            Init = 1,
            InitToResult = 2,
            ButtonPressed = 3,
            ValueReceived = 4,
            Previous = 5,
            Next = 6,
            PrerequisitesNotMet = 7,
        }
    }
}
