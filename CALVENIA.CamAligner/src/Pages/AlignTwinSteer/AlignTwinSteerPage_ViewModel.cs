/*
 * Runs a two-step twin-steer toe check on the steering side of the vehicle. A Stateless state
 * machine moves from Idle through aiming the cameras to adjusting and saving, and an Exit state
 * handles leaving the flow. Leaving Idle applies the camera configuration and subscribes the front
 * and rear camera handlers for the steering side; entering Idle unsubscribes them. Camera messages
 * fill target and reference models, and once all four are present CalculateMeasurement derives
 * per-wheel and per-axle toe into AfterMeasurement, which is then sent as bar graphs to the HTML
 * action. The choice of absolute or relative mode in NextStepAsync decides how the reference
 * models are seeded.
 */
using CALVENIA.CamAligner.HtmlContainerUtils.AlignTwinSteer;
using CALVENIA.CamAligner.Pages.Align;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using CallaRio.CameraController.Adapter.Calculations;
using CallaRio.CameraController.Adapter.Calculations.Models;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Math.Core.Structs;
using BarGraph = CALVENIA.CamAligner.HtmlContainerUtils.BarGraph;
using Binder = Microsoft.CSharp.RuntimeBinder.Binder;

namespace CALVENIA.CamAligner.Pages.AlignTwinSteer;

/// <summary>
/// The state machine, the page index mapping and the camera wiring all share the fields below, so
/// the order in which ActivateAsync, NextStepAsync and the camera handlers run decides what each
/// calculation sees.
/// </summary>
public class AlignTwinSteerPage_ViewModel : MeasurementFlowViewModelBase<AlignTwinSteerPage_ViewModel.States, AlignTwinSteerPage_ViewModel.Trigger>
{

	#region State- and state machine definitions

	/// <summary>
	/// Idle and Exit both map to page index 0 in StateToIndex; only the two step states get their
	/// own index.
	/// </summary>
	public enum States
	{
		// ReSharper disable once InconsistentNaming
		Exit = -1,
		Idle = 0,
		Step1AimCameras = 1,
		Step2AdjustAndSave = 2
	}

	/// <summary>
	/// ButtonPressed and ValueReceived are ignored in Idle, Step1AimCameras and Step2AdjustAndSave.
	/// </summary>
	public enum Trigger
	{
		Idle = 0,
		Init = 1,
		ButtonPressed = 2,
		ValueReceived = 3,
		Previous = 4,
		Next = 5,
		PrerequisitesNotMet = 6
	}

	#endregion


	#region Fields

	private IMeasureVehicle Vehicle => Global.DbHandler.CurrentOrder?.Vehicle;

	/// <summary>
	/// Maps each state name to its page index, for example "Step2AdjustAndSave" to 2 and both
	/// "Idle" and "Exit" to 0. The constructor rebuilds it each time, and it is static, so every
	/// instance shares it.
	/// </summary>
	internal static Dictionary<string, int> ConversionValues;

	private bool _rightHandDrive;
	private bool _isSingleSidedSteerBox;
	/// <summary>
	/// True unless the steer box is single-sided on a left-hand-drive vehicle. ActivateAsync sets
	/// it, and it flips the first two bar graphs but never the delta graph.
	/// </summary>
	private bool _shouldInvertAxis;

	private IMeasureAxle _primaryAxle;
	private IMeasureAxle _secondaryAxle;
	private IMeasureWheel _frontRightWheel;
	private IMeasureWheel _frontLeftWheel;
	private IMeasureWheel _rearRightWheel;
	private IMeasureWheel _rearLeftWheel;

	/// <summary>
	/// Total toe of each axle taken when measuring starts. CalculateMeasurement subtracts the live
	/// single-wheel toe from it to get the toe of the opposite wheel.
	/// </summary>
	private double _primaryAxleTotalToeReference;
	private double _secondaryAxleTotalToeReference;

	private ToeCamberCalculationModel _frontAxleFrontTargetData;
	private ToeCamberCalculationModel _rearAxleRearTargetData;
	private ToeCamberCalculationModel _frontAxleReferenceModel;
	private ToeCamberCalculationModel _rearAxleReferenceModel;
	private ToeCamberModel _frontToeCamberReference;
	private ToeCamberModel _rearToeCamberReference;
	/// <summary>
	/// Offset between the wheel's stored toe and the toe in its session data. Only absolute mode
	/// sets it to non-zero; relative mode keeps it at 0.
	/// </summary>
	private double _frontToeSessionDiff;
	private double _rearToeSessionDiff;
	private double _primaryAxleToe;
	private double _secondaryAxleToe;

	private const bool UseWpfAdjustment = false;

	private readonly Color _green = Color.FromRgb(0x0A, 0xFF, 0x64);
	private readonly Color _red = Color.FromRgb(0xFF, 0x64, 0x64);
	private readonly Color _gray = Color.FromRgb(0x7F, 0x7F, 0x7F);
	private AlignState _currentAlignState = AlignState.None;

	private Side _steeringWheelSide;

	/// <summary>
	/// Placeholder configuration with no target rule. ActivateAsync replaces it before the first
	/// Init transition can apply it.
	/// </summary>
	private CameraConfiguration _cameraConfiguration = new CameraConfiguration.Builder()
		.WithCameraRuleTarget(TargetType.None)
		.Build();

	/// <summary>
	/// -1 means no camera currently holds that role. Both ids must be set before the mode buttons
	/// are enabled in step 1.
	/// </summary>
	private int _frontCameraId = -1;
	private int _rearCameraId = -1;

	private bool _isAbsoluteVisible;
	private bool _isAbsoluteEnabled;
	private bool _isRelativeVisible;
	private bool _isRelativeEnabled;
	private AlignTwinsteerHtmlAction _htmlAction;
	private TwinSteerMeasurement _afterMeasurement;

	#endregion


	/// <summary>
	/// SetupStateMachine runs before anything can fire a trigger. The ViewStateChanged handler
	/// refreshes the derived UI flags whenever the base class changes the view state.
	/// </summary>
	public AlignTwinSteerPage_ViewModel() : base(States.Idle, Trigger.Idle, "main")
	{
		SetupStateMachine();
		ConversionValues = Enum.GetValues(typeof(States))
			.Cast<States>()
			.ToDictionary(state => state.ToString(), StateToIndex);
		ViewStateChanged += (_, state) => UpdateStateDependentProperties(null);
		_rightHandDrive = Vehicle.RightHandDrive;
	}


	#region UI-exposed

	public AlignTwinsteerHtmlAction HtmlAction
	{
		get => _htmlAction;
		private set
		{
			_htmlAction = value;
			NotifyPropertyChanged(nameof(HtmlAction));
		}
	}

	public bool IsRelativeVisible
	{
		get => _isRelativeVisible;
		set
		{
			_isRelativeVisible = value;
			NotifyPropertyChanged(nameof(IsRelativeVisible));
		}
	}

	public bool IsRelativeEnabled
	{
		get => _isRelativeEnabled;
		set
		{
			_isRelativeEnabled = value;
			NotifyPropertyChanged(nameof(IsRelativeEnabled));
		}
	}

	public bool IsAbsoluteVisible
	{
		get => _isAbsoluteVisible;
		set
		{
			_isAbsoluteVisible = value;
			NotifyPropertyChanged(nameof(IsAbsoluteVisible));
		}
	}

	public bool IsAbsoluteEnabled
	{
		get => _isAbsoluteEnabled;
		set
		{
			_isAbsoluteEnabled = value;
			NotifyPropertyChanged(nameof(IsAbsoluteEnabled));
		}
	}

	/// <summary>
	/// Save needs the adjust step and all four models; it is re-notified after each transition,
	/// each complete measurement and each lost target.
	/// </summary>
	public bool IsSaveEnabled => StateMachine.IsInState(States.Step2AdjustAndSave) && HasValues;
	public bool IsHtmlContainerVisible => true;
	public bool IsAdjustmentContainerVisible => false;

	public TwinSteerMeasurement AfterMeasurement
	{
		get => _afterMeasurement;
		private set
		{
			_afterMeasurement = value;
			UpdatePropertyEventHandlers(nameof(AfterMeasurement));
		}
	}

	#endregion

	#region State machine

	/// <summary>
	/// True only when both live target models and both reference models are set. In relative mode
	/// the reference models are null until the first front and rear messages of step 2 arrive.
	/// </summary>
	private bool HasValues =>
		_frontAxleFrontTargetData != null &&
		_frontAxleReferenceModel != null &&
		_rearAxleReferenceModel != null &&
		_rearAxleRearTargetData != null;

	/// <summary>
	/// Idle turns the cameras off on entry and on again on exit, so the cameras run in both steps
	/// and in Exit until the machine returns to Idle.
	/// </summary>
	private void SetupStateMachine()
	{
		StateMachine
			.Configure(States.Idle)
			.PermitReentry(Trigger.Idle)
			.Permit(Trigger.Init, States.Step1AimCameras)
			.Permit(Trigger.PrerequisitesNotMet, States.Exit)
			.Ignore(Trigger.ValueReceived)
			.Ignore(Trigger.ButtonPressed)
			.OnEntry(StopCameras)
			.OnExit(StartCameras);

		// Next is the only way into the adjust step; Previous and unmet prerequisites both lead to
		// Exit.
		StateMachine
			.Configure(States.Step1AimCameras)
			.Permit(Trigger.Idle, States.Idle)
			.Permit(Trigger.Next, States.Step2AdjustAndSave)
			.Permit(Trigger.Previous, States.Exit)
			.Permit(Trigger.PrerequisitesNotMet, States.Exit)
			.Ignore(Trigger.ValueReceived)
			.Ignore(Trigger.ButtonPressed)
			.OnEntry(EnterStep1AimCameras);

		// The adjust step has no Next. Saving leaves it by firing Previous, which goes to Exit.
		StateMachine
			.Configure(States.Step2AdjustAndSave)
			.Permit(Trigger.Idle, States.Idle)
			.Permit(Trigger.Previous, States.Exit)
			.Ignore(Trigger.ValueReceived)
			.Ignore(Trigger.ButtonPressed)
			.OnEntry(EnterStep2AdjustAndSave);

		// Exit only allows a return to Idle, which stops the cameras again.
		StateMachine
			.Configure(States.Exit)
			.Permit(Trigger.Idle, States.Idle)
			.OnEntry(Exit);

		StateMachine.OnTransitioned(UpdateStateDependentProperties);

		// Outside release run mode, writes the machine as a DOT graph to a relative folder on each
		// construction, overwriting the previous file.
		if (Global.CurrentRunMode != Global.RunMode.Release)
		{
			var graph = Stateless.Graph.UmlDotGraph.Format(StateMachine.GetInfo());
			_ = System.IO.Directory.CreateDirectory(@"StateMachineUMLs");
			System.IO.File.WriteAllText(@"StateMachineUMLs/AlignTwinSteer_UMLGraph.txt", graph);
		}
	}

	/// <summary>
	/// The transition argument is unused, so the constructor's ViewStateChanged handler can pass
	/// null.
	/// </summary>
	private void UpdateStateDependentProperties(Stateless.StateMachine<States, Trigger>.Transition obj)
	{
		NotifyPropertyChanged(nameof(IsSaveEnabled));
		NotifyPropertyChanged(nameof(IsHtmlContainerVisible));
		NotifyPropertyChanged(nameof(IsAdjustmentContainerVisible));
	}

	private void EnterStep1AimCameras() => HtmlAction = FetchHtmlActionForState(States.Step1AimCameras);
	private void EnterStep2AdjustAndSave() => HtmlAction = FetchHtmlActionForState(States.Step2AdjustAndSave);

	/// <summary>
	/// Only the two cameras on the steering side are subscribed, for example the left front and
	/// left rear on a left-hand-drive vehicle. The other side's cameras send no messages to this
	/// page.
	/// </summary>
	private void StartCameras()
	{
		DeviceService.ApplyCameraConfiguration(_cameraConfiguration);
		DeviceService.TargetLost += OnTargetLost;

		// ReSharper disable SwitchStatementHandlesSomeKnownEnumValuesWithDefault
		// these are the only situations where we want messages
		switch (_steeringWheelSide)
		{
			case Side.Left:
				DeviceService.DefaultCameraProxies[DefaultCameraProxy.LeftFrontCamera].CameraMessage +=
					OnFrontCameraMessage;
				DeviceService.DefaultCameraProxies[DefaultCameraProxy.LeftRearCamera].CameraMessage +=
					OnRearCameraMessage;
				break;
			case Side.Right:
				DeviceService.DefaultCameraProxies[DefaultCameraProxy.RightFrontCamera].CameraMessage +=
					OnFrontCameraMessage;
				DeviceService.DefaultCameraProxies[DefaultCameraProxy.RightRearCamera].CameraMessage +=
					OnRearCameraMessage;
				break;
		}
		// ReSharper restore SwitchStatementHandlesSomeKnownEnumValuesWithDefault
	}

	/// <summary>
	/// Reacts only to targets on the steering side. It drops both live target models, so Save and
	/// the bar graphs stay invalid until fresh messages arrive, and it clears the id of the camera
	/// whose target was lost.
	/// </summary>
	private void OnTargetLost(object sender, TargetType e)
	{
		if (e.Side() == _steeringWheelSide)
		{
			_frontAxleFrontTargetData = null;
			_rearAxleRearTargetData = null;
			NotifyPropertyChanged(nameof(IsSaveEnabled));

			// Only the camera id of the lost target is cleared. The other role keeps its id, so
			// step 1 needs one new message from that camera before the buttons enable again.
			if (e.IsRear())
			{
				_rearCameraId = -1;
			}
			else if (e.IsFront())
			{
				_frontCameraId = -1;
			}

			IsRelativeEnabled = IsAbsoluteEnabled = false;
		}
	}

	/// <summary>
	/// Removes the handlers from all four cameras, whichever side they were added to; removing a
	/// delegate that was never added leaves a C# event unchanged.
	/// </summary>
	private void StopCameras()
	{
		DeviceService.DefaultCameraProxies[DefaultCameraProxy.LeftFrontCamera].CameraMessage -=
			OnFrontCameraMessage;

		DeviceService.DefaultCameraProxies[DefaultCameraProxy.LeftRearCamera].CameraMessage -=
			OnRearCameraMessage;
		DeviceService.DefaultCameraProxies[DefaultCameraProxy.RightFrontCamera].CameraMessage -=
			OnFrontCameraMessage;

		DeviceService.DefaultCameraProxies[DefaultCameraProxy.RightRearCamera].CameraMessage -=
			OnRearCameraMessage;
		DeviceService.TargetLost -= OnTargetLost;
	}

	#region Html-methods

	/// <summary>
	/// Used while any of the four models is missing. It sends the fixed value 1000 marked as out of
	/// tolerance for all three graphs.
	/// </summary>
	private void SendInvalidValuesToHtmlPlayer()
	{
		var barGraph1 = new AlignTwinsteerBarGraphModel(BarGraph.First, 1000, false, _shouldInvertAxis);
		var barGraph2 = new AlignTwinsteerBarGraphModel(BarGraph.Second, 1000, false, _shouldInvertAxis);
		var barGraph3 = new AlignTwinsteerBarGraphModel(BarGraph.Delta, 1000, false, false);

		HtmlAction = AlignTwinsteerHtmlAction.SetBargraphValues(AfterMeasurement.SelectedAxle, barGraph1, barGraph2, barGraph3);
	}
	private void SendMeasurementToHtmlPlayer()
	{
		var barGraph1 = new AlignTwinsteerBarGraphModel(BarGraph.First, _afterMeasurement.PrimaryAxleReferenceValue, _afterMeasurement.PrimaryWithinTolerance, _shouldInvertAxis);
		var barGraph2 = new AlignTwinsteerBarGraphModel(BarGraph.Second, _afterMeasurement.SecondaryAxleReferenceValue, _afterMeasurement.SecondaryWithinTolerance, _shouldInvertAxis);
		// The delta graph shows the TwinSteer value of the measurement and is never inverted.
		var barGraph3 = new AlignTwinsteerBarGraphModel(BarGraph.Delta, _afterMeasurement.TwinSteer, _afterMeasurement.CombinedWithinTolerance, false);

		HtmlAction = AlignTwinsteerHtmlAction.SetBargraphValues(AfterMeasurement.SelectedAxle, barGraph1, barGraph2, barGraph3);
	}
	#endregion


	/// <summary>
	/// Returns false and fires PrerequisitesNotMet, which moves Idle to Exit, when no primary
	/// steering axle or no reference axle qualifies. ActivateAsync then skips Init.
	/// </summary>
	private async Task<bool> ResetValues()
	{
		_currentAlignState = AlignState.None;
		_frontCameraId = _rearCameraId = -1;

		// The after frame is searched first and the before frame is the fallback, both limited to
		// primary steering axles with session data on the steering-side wheel.
		_primaryAxle = Vehicle
			.CurrentFrameAfter
			.Axles
			.FirstOrDefault(x => x.AxleType.IsPrimarySteeringAxle() && HasSessionData(x)) ??
			Vehicle
			.CurrentFrameBefore
			.Axles
			.FirstOrDefault(x => x.AxleType.IsPrimarySteeringAxle() && HasSessionData(x));

		_secondaryAxle = Global.DbHandler.CurrentOrder.GetAlignReferenceAxleByPredicate(HasSessionData);

		IsRelativeVisible = true;
		// Both axles here were chosen by the same session-data test that ShouldShowAbsolute
		// checks, so absolute mode shows exactly when both axles were found.
		IsAbsoluteVisible = ShouldShowAbsolute();

		IsRelativeEnabled = IsAbsoluteEnabled = false;

		// Without session data, absolute mode is hidden and the axles are chosen again, now
		// needing valid toe values only.
		if (!IsAbsoluteVisible)
		{
			_primaryAxle = Vehicle
				.CurrentFrameAfter
				.Axles
				.FirstOrDefault(x => x.AxleType.IsPrimarySteeringAxle() && HasToeValues(x)) ??
				Vehicle
				.CurrentFrameBefore
				.Axles
				.FirstOrDefault(x => x.AxleType.IsPrimarySteeringAxle() && HasToeValues(x));

			_secondaryAxle = Global.DbHandler.CurrentOrder.GetAlignReferenceAxleByPredicate(HasToeValues);
		}

		if (_primaryAxle == null || _secondaryAxle == null)
		{
			await StateMachine.FireAsync(Trigger.PrerequisitesNotMet);
			return false;
		}

		var axleCriteria = _secondaryAxle.Criteria;
		// The tolerance for the new measurement comes from the reference axle's criteria, not the
		// primary axle's.
		AfterMeasurement = TwinSteerMeasurement.NewAfterMeasurement(axleCriteria.TwinSteerParallelismLimit);
		return true;
	}

	/// <summary>
	/// Looks at the right wheels on right-hand drive and the left wheels otherwise. A missing axle
	/// or wheel counts as no session data.
	/// </summary>
	private bool ShouldShowAbsolute()
	{
		var primaryWheelSessionData = _rightHandDrive
			? _primaryAxle?.RightWheel?.TempSessionData
			: _primaryAxle?.LeftWheel?.TempSessionData;

		var referenceWheelSessionData = _rightHandDrive
			? _secondaryAxle?.RightWheel?.TempSessionData
			: _secondaryAxle?.LeftWheel?.TempSessionData;

		return primaryWheelSessionData != null && referenceWheelSessionData != null;

	}

	private bool HasSessionData(IMeasureAxle axle) => _rightHandDrive
		? axle.RightWheel?.TempSessionData != null
		: axle.LeftWheel?.TempSessionData != null;

	/// <summary>
	/// A null axle fails the test. The axle's total toe and the steering-side wheel's toe must both
	/// be numbers; NaN in either rejects the axle.
	/// </summary>
	private bool HasToeValues(IMeasureAxle axle) => axle != null && !double.IsNaN(axle.TotalToe) && (_rightHandDrive
		? !double.IsNaN(axle.RightWheel.Toe)
		: !double.IsNaN(axle.LeftWheel.Toe));

	/// <summary>
	/// Firing Previous after the save moves the machine from the adjust step to Exit.
	/// </summary>
	protected override async Task SaveAfterAsync()
	{
		await AfterMeasurement.SaveAsync(_isSingleSidedSteerBox, _rightHandDrive);
		await StateMachine.FireAsync(Trigger.Previous);
	}

	protected override void SetHtmlPreview(States viewState)
	{
		HtmlAction = FetchHtmlActionForState(viewState);
		NotifyPropertyChanged(nameof(IsHtmlContainerVisible));
		NotifyPropertyChanged(nameof(IsAdjustmentContainerVisible));
	}

	/// <summary>
	/// Any state other than the two steps, Idle and Exit included, gets the action that disables
	/// the HTML content.
	/// </summary>
	protected AlignTwinsteerHtmlAction FetchHtmlActionForState(States state)
	{
		return state switch
		{
			States.Step1AimCameras => AlignTwinsteerHtmlAction.MeasureTargets(_steeringWheelSide, AfterMeasurement.SelectedAxle),
			States.Step2AdjustAndSave => AlignTwinsteerHtmlAction.ShowAdjustmentBargraphs(_steeringWheelSide, AfterMeasurement.SelectedAxle),
			_ => AlignTwinsteerHtmlAction.Disable()
		};
	}


	#region abstract methods

	/// <summary>
	/// The camera configuration is rebuilt before ResetValues and Init, because the Init transition
	/// leaves Idle and StartCameras applies whatever _cameraConfiguration holds then.
	/// </summary>
	public override async Task ActivateAsync()
	{
		await base.ActivateAsync();
		_rightHandDrive = Vehicle.RightHandDrive;
		_steeringWheelSide = _rightHandDrive ? Side.Right : Side.Left;

		_isSingleSidedSteerBox = Global.DbHandler.CurrentOrder.SinglesidedSteerbox;
		// Example: single-sided steer box on a left-hand-drive vehicle gives false; every other
		// combination gives true.
		_shouldInvertAxis = !_isSingleSidedSteerBox || _rightHandDrive;

		// The third and fourth flags follow the drive side, so only one of them is set; the other
		// four are always set.
		_cameraConfiguration = new CameraConfiguration.Builder()
			.WithCameraRuleTargets(
				true,
				true,
				!_rightHandDrive,
				_rightHandDrive,
				true, // just for good measure if the tow bar relies on this data?
				true
			)
			.Build();

		NotifyPropertyChanged(nameof(IsHtmlContainerVisible));

		// The help bookmark is set only when prerequisites are met and the machine has moved to
		// step 1.
		if (await ResetValues())
		{
			await StateMachine.FireAsync(Trigger.Init);
			Global.HelpSystemService.SetBookmark(CamAlignerBookMark.AlignTwinSteerDecision);
		}
	}

	protected override async Task PreviousStepAsync(object obj)
	{
		await StateMachine.FireAsync(Trigger.Previous);
	}


	/// <summary>
	/// The measuring state is seeded before Next fires, so the adjust step's first camera messages
	/// already see the chosen mode and reference data.
	/// </summary>
	protected override async Task NextStepAsync(object obj)
	{
		// Ignores any argument that is not an AlignState, as well as None.
		if (obj is not AlignState alignState || alignState == AlignState.None)
			return;

		_currentAlignState = alignState;
		// Hiding both mode buttons keeps the choice fixed for the rest of the flow.
		IsAbsoluteVisible = IsRelativeVisible = false;

		if (alignState == AlignState.Absolute)
		{
			InitiateAbsoluteMeasuring();
		}
		else
		{
			InitiateRelativeMeasuring();
		}

		await StateMachine.FireAsync(Trigger.Next);
	}

	/// <summary>
	/// Idle and Exit are not treated as steps.
	/// </summary>
	protected override bool StateIsStep(States state) =>
		state is States.Step1AimCameras or States.Step2AdjustAndSave;

	/// <summary>
	/// In step 1 the help text follows the drive side; in step 2 it follows the chosen mode, and
	/// relative mode gets the same text as None.
	/// </summary>
	protected override string FetchInstruction(States state) => state switch
	{
		States.Step1AimCameras => (string)(_rightHandDrive ? Language.CA_TwinsteerRoll_HelpTexts_2 : Language.CA_TwinsteerRoll_HelpTexts_1),
		States.Step2AdjustAndSave => (string)(_currentAlignState == AlignState.Absolute ? Language.CA_TwinsteerRoll_HelpTexts_3 : Language.CA_TwinsteerRoll_HelpTexts_4),
		_ => string.Empty
	};

	/// <summary>
	/// Any index other than 1 or 2, including 0 and negatives, maps to Idle.
	/// </summary>
	protected override States IndexToStates(int index) => index switch
	{
		1 => States.Step1AimCameras,
		2 => States.Step2AdjustAndSave,
		_ => States.Idle
	};

	protected override int StateToIndex(States state) => state switch
	{
		States.Step1AimCameras => 1,
		States.Step2AdjustAndSave => 2,
		_ => 0
	};

	#endregion

	#endregion


	/// <summary>
	/// Shared path for both camera handlers. The button fire goes first, then outside the adjust
	/// step only the mode buttons are updated. In the adjust step the model is stored, and the
	/// measurement is either calculated and shown or replaced by invalid bar graphs.
	/// </summary>
	private void HandleCameraMessage(CameraMessage message, Action setDataAction)
	{
		// Only the click that changes the button state counts, so a held button fires once.
		if (message.ParsedData.Misc.ButtonStateChanged && message.ParsedData.Misc.Clicked)
		{
			StateMachine.Fire(Trigger.ButtonPressed);
		}

		// During step 1 no model data is stored; the message only shows that its camera is
		// present.
		if (!StateMachine.IsInState(States.Step2AdjustAndSave))
		{
			IsAbsoluteEnabled = IsRelativeEnabled = _frontCameraId != -1 && _rearCameraId != -1;
			return;
		}

		// The setter runs before the HasValues check, so the message that completes the fourth
		// model also triggers the first calculation.
		setDataAction?.Invoke();

		if (!HasValues)
		{
			SendInvalidValuesToHtmlPlayer();
			return;
		}

		NotifyPropertyChanged(nameof(IsSaveEnabled));
		CalculateMeasurement();
		SendMeasurementToHtmlPlayer();
	}

	#region Camera handlers


	/// <summary>
	/// The sender becomes the front camera. If the same id held the rear role, that role is
	/// cleared, so one camera never fills both.
	/// </summary>
	private void OnFrontCameraMessage(object sender, CameraMessage message)
	{
		_frontCameraId = message.Id;
		// Example: if camera 3 was rear and now sends a front message, the front id becomes 3 and
		// the rear id returns to -1.
		if (_rearCameraId == message.Id) _rearCameraId = -1;

		// In relative mode, which clears the reference models, the first front message of the
		// adjust step fixes the reference model once. Every later message updates the live target
		// data.
		if (_currentAlignState == AlignState.Relative && _frontAxleReferenceModel == null)
		{
			HandleCameraMessage(message, () => _frontAxleReferenceModel = ToeCamberCalculator.ToToeCamberCalculationModel(message.ParsedData));
		}
		else
		{
			HandleCameraMessage(message, () => _frontAxleFrontTargetData = ToeCamberCalculator.ToToeCamberCalculationModel(message.ParsedData));
		}
	}


	private void OnRearCameraMessage(object sender, CameraMessage message)
	{
		// Mirrors the front handler. The id moves to the rear role and the reference model is
		// captured once in relative mode.
		_rearCameraId = message.Id;
		if (_frontCameraId == message.Id) _frontCameraId = -1;

		if (_currentAlignState == AlignState.Relative && _rearAxleReferenceModel == null)
		{
			HandleCameraMessage(message, () => _rearAxleReferenceModel = ToeCamberCalculator.ToToeCamberCalculationModel(message.ParsedData));
		}
		else
		{
			HandleCameraMessage(message, () => _rearAxleRearTargetData = ToeCamberCalculator.ToToeCamberCalculationModel(message.ParsedData));
		}
	}

	#endregion


	#region Measurement stuff

	/// <summary>
	/// Works only on the steering-side wheel of each axle and derives the opposite wheel from the
	/// stored total toe. Both axle reference values are written to AfterMeasurement, which the bar
	/// graphs read.
	/// </summary>
	private void CalculateMeasurement()
	{
		if (_frontAxleFrontTargetData == null ||
			_frontAxleReferenceModel == null ||
			_rearAxleReferenceModel == null ||
			_rearAxleRearTargetData == null)
			return;

		// get pure toe diff
		_primaryAxleToe = ToeCamberCalculator.GetRelativeToeCamberModel(_frontToeCamberReference,
				_frontAxleReferenceModel, _frontAxleFrontTargetData, 0, double.NaN).Toe - _frontToeSessionDiff;
		// Each toe is the change from the reference model to the live target, with the session
		// offset removed. Example: relative toe 1.5 with an offset of 0.2 gives 1.3; in relative
		// mode the offset is 0.
		_secondaryAxleToe = ToeCamberCalculator.GetRelativeToeCamberModel(_rearToeCamberReference,
			_rearAxleReferenceModel, _rearAxleRearTargetData, 0, double.NaN).Toe - _rearToeSessionDiff;


		// show absolute measurements:
		// Model is either front right or left, irrespective of logical dots and OEM.
		// When this is in truth right, _primaryAxleToe is already the toe for the
		// right wheel. 
		if (_frontAxleReferenceModel.IsRightSide)
		{
			// Example: total toe reference 2.0 and measured right toe 1.5 give a right toe of 1.5
			// and a left toe of 0.5.
			AfterMeasurement.PrimaryRightToeMmm = _primaryAxleToe;
			AfterMeasurement.PrimaryLeftToeMmm = _primaryAxleTotalToeReference - _primaryAxleToe;

			AfterMeasurement.SecondaryRightToeMmm = _secondaryAxleToe;
			AfterMeasurement.SecondaryLeftToeMmm = _secondaryAxleTotalToeReference - _secondaryAxleToe;
		}
		else
		{
			AfterMeasurement.PrimaryRightToeMmm = _primaryAxleTotalToeReference - _primaryAxleToe;
			AfterMeasurement.PrimaryLeftToeMmm = _primaryAxleToe;

			AfterMeasurement.SecondaryRightToeMmm = _secondaryAxleTotalToeReference - _secondaryAxleToe;
			AfterMeasurement.SecondaryLeftToeMmm = _secondaryAxleToe;
		}

		// With a single-sided steer box the reference values are the single-wheel toes as
		// measured, not the split between both wheels.
		if (_isSingleSidedSteerBox)
		{
			// When we have a single-sided steer box we use the pure toe difference
			// because the logical dot steer issue on the other axle
			AfterMeasurement.PrimaryAxleReferenceValue = _primaryAxleToe;
			AfterMeasurement.SecondaryAxleReferenceValue = _secondaryAxleToe;
			return;
		}

		// Model is either front right or left, irrespective of logical dots and OEM.
		// When this is in truth right, _primaryAxleToe is already the toe for the
		// right wheel. When model is representing a left wheel, we subtract the 
		// newly discovered value from the value taken on center alignment to find
		// the difference, and thus, the right wheel value.

		double primaryAxleReferenceValue = _frontAxleReferenceModel.IsRightSide
			? (_primaryAxleToe - (_primaryAxleTotalToeReference - _primaryAxleToe)) / 2
			: (_primaryAxleTotalToeReference - _primaryAxleToe - _primaryAxleToe) / 2;

		// Both branches give (right toe - left toe) / 2. Example with total 2.0 and measured toe
		// 1.5: a right-side model gives (1.5 - 0.5) / 2 = 0.5, and a left-side model gives (2.0 -
		// 1.5 - 1.5) / 2 = -0.5.
		double secondaryAxleReferenceValue = _rearAxleReferenceModel.IsRightSide
			? (_secondaryAxleToe - (_secondaryAxleTotalToeReference - _secondaryAxleToe)) / 2
			: (_secondaryAxleTotalToeReference - _secondaryAxleToe - _secondaryAxleToe) / 2;

		AfterMeasurement.PrimaryAxleReferenceValue = primaryAxleReferenceValue;
		AfterMeasurement.SecondaryAxleReferenceValue = secondaryAxleReferenceValue;
	}

	/// <summary>
	/// Clearing both reference models makes the first front and rear messages of step 2 capture
	/// them, so toe is measured from where the wheels stood when adjusting began.
	/// </summary>
	private void InitiateRelativeMeasuring()
	{
		_primaryAxleToe = 0;
		_secondaryAxleToe = 0;
		_frontToeSessionDiff = 0;
		_rearToeSessionDiff = 0;

		_rearAxleReferenceModel = null;
		_frontAxleReferenceModel = null;

		// Axles are chosen again by toe values only, so this mode does not need session data.
		_primaryAxle = Vehicle
			.CurrentFrameAfter
			.Axles
			.FirstOrDefault(x => x.AxleType.IsPrimarySteeringAxle() && HasToeValues(x)) ??
			Vehicle
			.CurrentFrameBefore
			.Axles
			.FirstOrDefault(x => x.AxleType.IsPrimarySteeringAxle() && HasToeValues(x));

		_secondaryAxle = Global.DbHandler.CurrentOrder.GetAlignReferenceAxleByPredicate(HasToeValues);

		_frontRightWheel = _primaryAxle.RightWheel;
		_frontLeftWheel = _primaryAxle.LeftWheel;

		_rearRightWheel = _secondaryAxle.RightWheel;
		_rearLeftWheel = _secondaryAxle.LeftWheel;

		// The total toe read here stays fixed for the whole adjust step and splits each live
		// reading into left and right wheel toe.
		_primaryAxleTotalToeReference = _primaryAxle.TotalToe;
		_secondaryAxleTotalToeReference = _secondaryAxle.TotalToe;

		// ReSharper disable SwitchStatementHandlesSomeKnownEnumValuesWithDefault
		switch (_steeringWheelSide)
		{
			// The reference toe and camber come from the steering-side wheel of each axle.
			case Side.Left:
				_frontToeCamberReference = new ToeCamberModel(_frontLeftWheel.Toe, _frontLeftWheel.Camber, Vector3D.Zero, 0);
				_rearToeCamberReference = new ToeCamberModel(_rearLeftWheel.Toe, _rearLeftWheel.Camber, Vector3D.Zero, 0);
				break;
			case Side.Right:
				_frontToeCamberReference = new ToeCamberModel(_frontRightWheel.Toe, _frontRightWheel.Camber, Vector3D.Zero, 0);
				_rearToeCamberReference = new ToeCamberModel(_rearRightWheel.Toe, _rearRightWheel.Camber, Vector3D.Zero, 0);
				break;
		}
		// ReSharper restore SwitchStatementHandlesSomeKnownEnumValuesWithDefault
	}

	/// <summary>
	/// Seeds the reference models from the stored session data instead of live messages, so
	/// HasValues becomes true as soon as both live targets arrive in step 2.
	/// </summary>
	private void InitiateAbsoluteMeasuring()
	{
		//Absolute moves initialized values from Rear and front to be session diff so that the measurements
		//can show absolut values
		_primaryAxleToe = 0;
		_secondaryAxleToe = 0;

		_frontRightWheel = _primaryAxle.RightWheel;
		_frontLeftWheel = _primaryAxle.LeftWheel;

		_rearRightWheel = _secondaryAxle.RightWheel;
		_rearLeftWheel = _secondaryAxle.LeftWheel;

		// The total toe reference comes from axles found again by the toe-value test. These can
		// differ from _primaryAxle and _secondaryAxle, whose wheels supply the session data below.
		var frontAxle = Vehicle
			.CurrentFrameAfter
			.Axles
			.FirstOrDefault(x => x.AxleType.IsPrimarySteeringAxle() && HasToeValues(x)) ??
			Vehicle
			.CurrentFrameBefore
			.Axles
			.FirstOrDefault(x => x.AxleType.IsPrimarySteeringAxle() && HasToeValues(x));

		var rearAxle = Global.DbHandler.CurrentOrder.GetAlignReferenceAxleByPredicate(HasToeValues);

		_primaryAxleTotalToeReference = frontAxle.TotalToe;
		_secondaryAxleTotalToeReference = rearAxle.TotalToe;

		// ReSharper disable SwitchStatementHandlesSomeKnownEnumValuesWithDefault
		switch (_steeringWheelSide)
		{
			case Side.Left:
				{
					var frontLeftSessionData = _frontLeftWheel.TempSessionData;
					var rearLeftSessionData = _rearLeftWheel.TempSessionData;

					_frontAxleReferenceModel = ToeCamberCalculator.ToToeCamberCalculationModel(frontLeftSessionData.FrontData);
					// Example: stored wheel toe 1.2 and session toe 1.0 give an offset of 0.2,
					// which CalculateMeasurement subtracts from each live reading.
					_frontToeSessionDiff = _frontLeftWheel.Toe - frontLeftSessionData.ToeMmm;
					_frontToeCamberReference = new ToeCamberModel(_frontLeftWheel.Toe, _frontLeftWheel.Camber, Vector3D.Zero, 0);

					_rearAxleReferenceModel = ToeCamberCalculator.ToToeCamberCalculationModel(rearLeftSessionData.RearData);
					_rearToeSessionDiff = _rearLeftWheel.Toe - rearLeftSessionData.ToeMmm;
					_rearToeCamberReference = new ToeCamberModel(_rearLeftWheel.Toe, _rearLeftWheel.Camber, Vector3D.Zero, 0);
					break;
				}
			case Side.Right:
				{

					var frontRightSessionData = _frontRightWheel.TempSessionData;
					var rearRightSessionData = _rearRightWheel.TempSessionData;

					_frontAxleReferenceModel = ToeCamberCalculator.ToToeCamberCalculationModel(frontRightSessionData.FrontData);
					_frontToeSessionDiff = _frontRightWheel.Toe - frontRightSessionData.ToeMmm;
					_frontToeCamberReference = new ToeCamberModel(_frontRightWheel.Toe, _frontRightWheel.Camber, Vector3D.Zero, 0);
					_rearAxleReferenceModel = ToeCamberCalculator.ToToeCamberCalculationModel(rearRightSessionData.RearData);
					_rearToeSessionDiff = _rearRightWheel.Toe - rearRightSessionData.ToeMmm;
					_rearToeCamberReference = new ToeCamberModel(_rearRightWheel.Toe, _rearRightWheel.Camber, Vector3D.Zero, 0);
					break;
				}
		}
		// ReSharper restore SwitchStatementHandlesSomeKnownEnumValuesWithDefault
	}
	#endregion

}
