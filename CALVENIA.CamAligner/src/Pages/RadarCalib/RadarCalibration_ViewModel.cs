/*
 * Runs a radar adapter calibration as a state machine. The user sets the distance, takes one
 * reading with the adapter upright and one with it upside down, then views and saves the result.
 * Once the machine leaves Idle, camera messages arrive through OnCameraMessage and go to the
 * handler for the current state, which waits for a fresh button click from the chosen camera
 * before firing ButtonPressed to advance. calcAngles stores the two readings in shared two-slot
 * arrays and takes half their difference as the error. ActivateAsync must run first: it resets,
 * checks for a reference axle and fires Init or PrerequisitesNotMet.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using CALVENIA.CamAligner.HtmlContainerUtils.Radar_Calib;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Utilities;
using CALVENIA.WPFUtilities;
using CALVENIA.WPFUtilities.MVVMBase;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Controller.Enums;
using CallaRio.CameraController.Math.Extensions;

namespace CALVENIA.CamAligner.Pages.RadarCalib
{
	public class RadarCalibration_ViewModel : MeasurementFlowViewModelBase<RadarCalibration_ViewModel.State, RadarCalibration_ViewModel.Trigger>
	{
		/// <summary>
		/// DistanceSetup, AfterDistanceSetup and TurnUpsideDown advance in that order on
		/// ButtonPressed, and each of them leads to Exit on Previous.
		/// </summary>
		public enum State
		{
			Idle = 0,
			DistanceSetup = 1,
			AfterDistanceSetup = 2,
			TurnUpsideDown = 3,
			ViewResult = 4,
			Exit = -1
		}

		public enum Trigger
		{
			Idle = 0,
			Init = 1,
			ButtonPressed = 2,
			Previous = 3,
			Next = 4,
			PrerequisitesNotMet = 5,
			Adjust = 6
		}

		/// <summary>
		/// Index into horzMeasurements and vertMeasurements: 0 for the upright reading taken in
		/// AfterDistanceSetup, 1 for the upside-down reading taken in TurnUpsideDown.
		/// </summary>
		private int clickCount;

		public bool showSaveButton;

		/// <summary>
		/// Id of the most recent camera message from any camera; SaveCalib stores it as
		/// UnitSerialNumber.
		/// </summary>
		private int cameraId;

		/// <summary>
		/// Camera whose clicks and targets drive the measurement, chosen while in DistanceSetup.
		/// </summary>
		private int cameraToUse;

		private AccRadarReferenceCalculation _accRadarReferenceCalculation;

		private IMeasureAxle _referenceAxle;

		/// <summary>
		/// Latest parsed data per camera id; its entry count and the target counts of its first two
		/// entries decide cameraToUse.
		/// </summary>
		private readonly Dictionary<int, CameraDataMessage> _cameraFeed = new Dictionary<int, CameraDataMessage>();

		private RadarCalibHtmlAction _htmlAction;

		private bool _isNoticeVisible;

		private bool _isResultVisible;

		private RadarCalibration _resultViewData;

		private bool _showResultView;

		private bool _inPreview;

		private double[] horzMeasurements = new double[2];

		private double[] vertMeasurements = new double[2];

		/// <summary>
		/// Cleared when the second reading finds wasNegative unset; ViewResult then shows the retry
		/// text and a click restarts at DistanceSetup instead of offering save.
		/// </summary>
		private bool calibOk = true;

		/// <summary>
		/// Maps each State name to StateToIndex, rebuilt on every activation; being static, it is
		/// shared by all instances.
		/// </summary>
		internal static Dictionary<string, int> ConversionValues;

		/// <summary>
		/// Each Degrees property setter pushes into its eight-slot buffer and raises change
		/// notification, and its getter returns the buffer's GetValue rather than the last assigned
		/// value.
		/// </summary>
		private readonly DoubleBuffer _horizontalMeasurementBuffer = new DoubleBuffer(8);

		private readonly DoubleBuffer _verticalMeasurementBuffer = new DoubleBuffer(8);

		public double HorizontalMeasurementDegrees
		{
			get
			{
				return _horizontalMeasurementBuffer.GetValue();
			}
			set
			{
				_horizontalMeasurementBuffer.Push(value);
				NotifyPropertyChanged("HorizontalMeasurementDegrees");
			}
		}

		public double VerticalMeasurementDegrees
		{
			get
			{
				return _verticalMeasurementBuffer.GetValue();
			}
			set
			{
				_verticalMeasurementBuffer.Push(value);
				NotifyPropertyChanged("VerticalMeasurementDegrees");
			}
		}

		public RadarCalibHtmlAction HtmlAction
		{
			get
			{
				return _htmlAction;
			}
			set
			{
				if (_htmlAction != value)
				{
					_htmlAction = value;
					NotifyPropertyChanged("HtmlAction");
				}
			}
		}

		public bool IsNoticeVisible
		{
			get
			{
				return _isNoticeVisible;
			}
			set
			{
				_isNoticeVisible = value;
				NotifyPropertyChanged("IsNoticeVisible");
			}
		}

		public bool IsResultVisible
		{
			get
			{
				return _isResultVisible;
			}
			set
			{
				_isResultVisible = value;
				NotifyPropertyChanged("IsResultVisible");
			}
		}

		public ICommand AdjustCommand { get; }

		public ICommand SaveCalibration { get; }

		public RadarCalibration ResultViewData
		{
			get
			{
				return _resultViewData;
			}
			private set
			{
				_resultViewData = value;
				NotifyPropertyChanged("ResultViewData");
			}
		}

		public bool ShowResultView
		{
			get
			{
				return _showResultView;
			}
			private set
			{
				_showResultView = value;
				NotifyPropertyChanged("ShowResultView");
			}
		}

		/// <summary>
		/// The state machine is configured here so its transitions exist before ActivateAsync fires
		/// Init.
		/// </summary>
		public RadarCalibration_ViewModel()
			: base(State.Idle, Trigger.Idle, "main")
		{
			AdjustCommand = new SimpleCommand(OnAdjustButtonPressed);
			SaveCalibration = new AsyncCommand(delegate
			{
				SaveCalib();
			});
			SetupStateMachine();
		}

		/// <summary>
		/// Stores the buffered horizontal and vertical errors with the last seen camera id and the
		/// logged-in user's name (empty when nobody is logged in), stops the camera feed and fires
		/// Previous.
		/// </summary>
		private async void SaveCalib()
		{
			bool canSave = HandleViewResult();
			if (!canSave)
			{
				NotifyPropertyChanged("InstructionText");
				return;
			}
			RadarCalibration c = new RadarCalibration
			{
				Date = DateTime.Now,
				vertError = VerticalMeasurementDegrees,
				horzError = HorizontalMeasurementDegrees,
				UnitSerialNumber = cameraId,
				User = (Global.PluginHost.CurrentLoggedInEmployee?.LongName ?? string.Empty)
			};
			RadarCalibrationDataHandler.AddCalibration(c, DeviceType.RadarAdapter);
			showSaveButton = false;
			UnsubscribeToCameraFeed();
			if (RadarCalibrationDataHandler.GetCalibrations(DeviceType.RadarAdapter).Count == 0)
			{
				ResultViewData = c;
			}
			// Previous from ViewResult leads to Exit, whose entry action unsubscribes again and
			// calls Exit.
			await StateMachine.FireAsync(Trigger.Previous);
		}

		public bool SaveCalibButton => showSaveButton;

		private void SetupStateMachine()
		{
			// Idle's entry and exit actions tie the camera subscription to the flow: leaving Idle
			// for either DistanceSetup or Exit subscribes, returning to Idle unsubscribes.
			StateMachine.Configure(State.Idle).Permit(Trigger.Init, State.DistanceSetup).Permit(Trigger.PrerequisitesNotMet, State.Exit)
				.OnEntry(UnsubscribeToCameraFeed)
				.OnExit(SubscribeToCameraFeed);
			StateMachine.Configure(State.DistanceSetup).Permit(Trigger.ButtonPressed, State.AfterDistanceSetup)
				.Permit(Trigger.Previous, State.Exit)
				.Permit(Trigger.Idle, State.Idle)
				.OnEntry(EnterDistanceSetup);
			StateMachine.Configure(State.AfterDistanceSetup).Permit(Trigger.ButtonPressed, State.TurnUpsideDown)
				.Permit(Trigger.Previous, State.Exit)
				.Permit(Trigger.Idle, State.Idle)
				.OnEntry(EnterAfterDistanceSetup);
			StateMachine.Configure(State.TurnUpsideDown).Permit(Trigger.ButtonPressed, State.ViewResult)
				.Permit(Trigger.Previous, State.Exit)
				.Permit(Trigger.Idle, State.Idle)
				.OnEntry(EnterTurnUpsideDown);
			// While calibOk, button clicks are ignored here and the result is saved through
			// SaveCalibration; otherwise ButtonPressed restarts the measurement at DistanceSetup.
			StateMachine.Configure(State.ViewResult).Permit(Trigger.Next, State.Exit)
				.PermitIf(Trigger.ButtonPressed, State.DistanceSetup, () => !calibOk)
				.IgnoreIf(Trigger.ButtonPressed, () => calibOk)
				.Permit(Trigger.Previous, State.Exit)
				.Permit(Trigger.Idle, State.Idle)
				.OnEntry(OnEnterViewResult);
			StateMachine.Configure(State.Exit).Permit(Trigger.Idle, State.Idle).OnEntry(OnExit);
			// Every transition ends any preview set by SetHtmlPreview.
			StateMachine.OnTransitioned(delegate
			{
				_inPreview = false;
			});
		}

		private void OnAdjustButtonPressed()
		{
			if (StateMachine.IsInState(State.ViewResult))
			{
				StateMachine.Fire(Trigger.Adjust);
			}
		}

		/// <summary>
		/// Starts a fresh run, also on retry; unlike Reset it keeps _cameraFeed, cameraToUse, the
		/// calculation object and the buffered degrees.
		/// </summary>
		private void EnterDistanceSetup()
		{
			AccRadarReferenceCalculation.wasNegative = false;
			ShowResultView = false;
			clickCount = 0;
			calibOk = true;
			showSaveButton = false;
			horzMeasurements = new double[2];
			vertMeasurements = new double[2];
			NotifyPropertyChanged("SaveCalibButton");
			SetHtmlAction();
		}

		private void EnterAfterDistanceSetup()
		{
			SetHtmlAction();
		}

		private void EnterTurnUpsideDown()
		{
			// Applied without a camera id, so it is not limited to cameraToUse; it runs after the
			// flipped configuration sent just before this state is entered.
			DeviceService.ApplyCameraConfiguration(new CameraConfiguration.Builder().WithCameraRuleTargets(true, true, true, true, true, true).Build());
			SetHtmlAction();
		}

		private void OnEnterViewResult()
		{
			IsHtmlContainerActive = false;
			IsResultVisible = true;
			IsNoticeVisible = false;
		}

		private void OnExit()
		{
			UnsubscribeToCameraFeed();
			Exit();
		}

		/// <summary>
		/// Full reset at activation: a new calculation object, an empty feed, 0.0 pushed into each
		/// buffer through the setters, and the default camera configuration.
		/// </summary>
		private void Reset()
		{
			AccRadarReferenceCalculation.wasNegative = false;
			ShowResultView = false;
			calibOk = true;
			clickCount = 0;
			horzMeasurements = new double[2];
			vertMeasurements = new double[2];
			showSaveButton = false;
			_cameraFeed.Clear();
			_accRadarReferenceCalculation = new AccRadarReferenceCalculation();
			HorizontalMeasurementDegrees = 0.0;
			VerticalMeasurementDegrees = 0.0;
			DeviceService.ApplyCameraConfiguration(new CameraConfiguration.Builder().WithDefault().Build());
		}

		private void SubscribeToCameraFeed()
		{
			DeviceService.CameraMessage += OnCameraMessage;
		}

		private void UnsubscribeToCameraFeed()
		{
			DeviceService.CameraMessage -= OnCameraMessage;
		}

		/// <summary>
		/// The data is stored before dispatch so that HandleDistanceSetupMessage already counts the
		/// sending camera.
		/// </summary>
		private void OnCameraMessage(object sender, CameraMessage message)
		{
			_cameraFeed[message.Id] = message.ParsedData;
			cameraId = message.Id;
			switch (StateMachine.State)
			{
			case State.DistanceSetup:
				HandleDistanceSetupMessage(message);
				break;
			case State.AfterDistanceSetup:
				HandleAfterDistanceSetupMessage(message);
				break;
			case State.TurnUpsideDown:
				HandleTurnUpsideDownMessage(message);
				break;
			case State.ViewResult:
				if (calibOk)
				{
					HandleViewResult();
				}
				else
				{
					ReTryCalibration(message);
				}
				break;
			}
		}

		/// <summary>
		/// Always sets and returns true; it runs on every message in ViewResult while calibOk,
		/// which keeps the save button shown, and at the start of SaveCalib.
		/// </summary>
		private bool HandleViewResult()
		{
			showSaveButton = true;
			NotifyPropertyChanged("HandleViewResult");
			NotifyPropertyChanged("SaveCalibButton");
			return showSaveButton;
		}

		/// <summary>
		/// A fresh click from any camera, not only cameraToUse, restarts the measurement.
		/// </summary>
		private void ReTryCalibration(CameraMessage message)
		{
			if (message.ParsedData.Misc.Clicked && message.ParsedData.Misc.ButtonStateChanged)
			{
				StateMachine.Fire(Trigger.ButtonPressed);
			}
		}

		/// <summary>
		/// Camera choice, for example: feeds A with 3 targets and B with 5, a message from B makes
		/// B the camera to use, and a later message from A makes it A; equal counts keep the
		/// previous choice, and a single camera is always chosen.
		/// </summary>
		private void HandleDistanceSetupMessage(CameraMessage message)
		{
			List<KeyValuePair<int, CameraDataMessage>> list = _cameraFeed.ToList();
			if (list.Count > 1)
			{
				if (list[0].Value.Targets.Length > list[1].Value.Targets.Length)
				{
					cameraToUse = message.Id;
				}
				if (list[0].Value.Targets.Length < list[1].Value.Targets.Length)
				{
					cameraToUse = message.Id;
				}
			}
			if (list.Count == 1)
			{
				cameraToUse = message.Id;
			}
			// Clicked together with ButtonStateChanged marks a fresh press, so a held button does
			// not fire repeatedly.
			if (!message.ParsedData.Misc.Clicked || !message.ParsedData.Misc.ButtonStateChanged || message.Id != cameraToUse)
			{
				return;
			}
			// Builds a flag set of every TargetType except Unknown and All (255), so that the
			// chosen camera reports all kinds of target.
			TargetType currentTargetFlags = Enum.GetValues(typeof(TargetType)).Cast<TargetType>().Where((TargetType targetType) => targetType != TargetType.Unknown && targetType != TargetType.All)
				.Aggregate(TargetType.Unknown, (TargetType current, TargetType targetType) => current | targetType);
			DeviceService.ApplyCameraConfiguration(new CameraConfiguration.Builder().WithCameraRuleTarget(currentTargetFlags).WithoutReflectionSupression().Build(), cameraToUse);
			StateMachine.Fire(Trigger.ButtonPressed);
		}

		private void HandleAfterDistanceSetupMessage(CameraMessage message)
		{
			if (!message.ParsedData.GotTarget)
			{
				return;
			}
			// More than one target is required before the angle calculation is attempted.
			if (message.ParsedData.Misc.Clicked && message.ParsedData.Misc.ButtonStateChanged && _cameraFeed.Count >= 1 && message.Id == cameraToUse && message.ParsedData.Targets.Length > 1)
			{
				// The reading is stored before clickCount is incremented, so it goes to index 0
				// and the upside-down reading goes to index 1.
				calcAngles(message);
				clickCount++;
				TargetType currentTargetFlags = Enum.GetValues(typeof(TargetType)).Cast<TargetType>().Where((TargetType targetType) => targetType != TargetType.Unknown && targetType != TargetType.All)
					.Aggregate(TargetType.Unknown, (TargetType current, TargetType targetType) => current | targetType);
				// The same all-type flag set as in distance setup, passed through GetFlipped, is
				// applied to cameraToUse before ButtonPressed moves to TurnUpsideDown.
				DeviceService.ApplyCameraConfiguration(new CameraConfiguration.Builder().WithCameraRuleTarget(currentTargetFlags.GetFlipped()).WithoutReflectionSupression().Build(), cameraToUse);
				StateMachine.Fire(Trigger.ButtonPressed);
			}
		}

		private void HandleTurnUpsideDownMessage(CameraMessage message)
		{
			if (!message.ParsedData.GotTarget)
			{
				return;
			}
			if (message.ParsedData.Misc.Clicked && message.ParsedData.Misc.ButtonStateChanged && _cameraFeed.Count >= 1 && message.Id == cameraToUse && message.ParsedData.Targets.Length > 1)
			{
				calcAngles(message);
				StateMachine.Fire(Trigger.ButtonPressed);
			}
		}

		private void SetHtmlAction()
		{
			SetHtmlAction(StateMachine.State);
		}

		/// <summary>
		/// The HTML container is active only for the three measuring states and the result only for
		/// ViewResult; states without a case keep the current HtmlAction.
		/// </summary>
		private void SetHtmlAction(State viewState)
		{
			State[] viewStates = new State[3]
			{
				State.AfterDistanceSetup,
				State.DistanceSetup,
				State.TurnUpsideDown
			};
			IsHtmlContainerActive = viewStates.Contains(viewState);
			IsResultVisible = viewState == State.ViewResult;
			switch (viewState)
			{
			case State.DistanceSetup:
				HtmlAction = RadarCalibHtmlAction.SetupDistance();
				break;
			case State.AfterDistanceSetup:
				HtmlAction = RadarCalibHtmlAction.AimCamera();
				break;
			case State.TurnUpsideDown:
				HtmlAction = RadarCalibHtmlAction.RotateAdapter();
				break;
			}
		}

		protected override void SetHtmlPreview(State viewState)
		{
			// True when the previewed state is not the current one; OnTransitioned clears it
			// again.
			_inPreview = !StateMachine.IsInState(viewState);
			if (viewState.ToString().Equals("ViewResult"))
			{
				ShowResultView = true;
			}
			SetHtmlAction(viewState);
		}

		protected override async Task NextStepAsync(object obj)
		{
			await StateMachine.FireAsync(Trigger.Next);
		}

		/// <summary>
		/// For ViewResult the text depends on calibOk, so a failed calibration shows the retry
		/// instruction.
		/// </summary>
		protected override string FetchInstruction(State viewState)
		{
			return viewState switch
			{
				State.DistanceSetup => Language.CA_RadarCalibration_HelpTexts_4, 
				State.AfterDistanceSetup => Language.CA_RadarCalibration_HelpTexts_1, 
				State.TurnUpsideDown => Language.CA_RadarCalibration_HelpTexts_2, 
				State.ViewResult => (!calibOk) ? Language.CA_CameraCalibration_HelpTexts_6 : Language.CA_RadarReference_HelpTexts_5, 
				_ => string.Empty, 
			};
		}

		/// <summary>
		/// Prefers the after frame's first reference axle with a numeric OutOfSquare and falls back
		/// to the before frame; null sends ActivateAsync to PrerequisitesNotMet and Exit.
		/// </summary>
		private static IMeasureAxle GetReferenceAxle()
		{
			IMeasureAxle measureAxle = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter.Axles.FirstOrDefault((IMeasureAxle x) => x.ReferenceAxle && !double.IsNaN(x.OutOfSquare));
			if (measureAxle == null)
			{
				measureAxle = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.Axles.FirstOrDefault((IMeasureAxle x) => x.ReferenceAxle && !double.IsNaN(x.OutOfSquare));
			}
			return measureAxle;
		}

		public override async Task ActivateAsync()
		{
			await base.ActivateAsync();
			// Rebuilt before Reset and before any trigger fires, so it is filled even when
			// prerequisites fail.
			ConversionValues = Enum.GetValues(typeof(State)).Cast<State>().ToDictionary((State state) => state.ToString(), StateToIndex);
			Reset();
			_referenceAxle = GetReferenceAxle();
			if (_referenceAxle == null)
			{
				await StateMachine.FireAsync(Trigger.PrerequisitesNotMet);
				return;
			}
			await StateMachine.FireAsync(Trigger.Init);
			Global.HelpSystemService.SetBookmark(CamAlignerBookMark.RadarCalibration);
		}

		/// <summary>
		/// Converts the calculated radians to degrees and stores them at clickCount; the error is
		/// only derived after the second reading.
		/// </summary>
		private void calcAngles(CameraMessage message)
		{
			CameraDataMessage parsedData = message.ParsedData;
			var (horizontalRad, verticalRad) = _accRadarReferenceCalculation.CalculateRadarAdapterCalib(parsedData);
			horzMeasurements[clickCount] = horizontalRad.ToDegreesFromRad();
			vertMeasurements[clickCount] = verticalRad.ToDegreesFromRad();
			if (clickCount != 1)
			{
				return;
			}
			// Half the difference between the upside-down and upright readings, e.g. horizontal
			// 1.2 then 0.4 degrees gives (0.4 - 1.2) / 2 = -0.4.
			double horizontalError = (horzMeasurements[1] - horzMeasurements[0]) / 2.0;
			double verticalError = (vertMeasurements[1] - vertMeasurements[0]) / 2.0;
			// wasNegative is a static flag cleared in EnterDistanceSetup and Reset; still false
			// here means the result is rejected and the user must retry.
			if (!AccRadarReferenceCalculation.wasNegative)
			{
				calibOk = false;
				return;
			}
			ReadOnlyCollection<RadarCalibration> calibrations = RadarCalibrationDataHandler.GetCalibrations(DeviceType.RadarAdapter);
			if (calibrations.Count == 0)
			{
				HorizontalMeasurementDegrees = horizontalError;
				VerticalMeasurementDegrees = verticalError;
				ResultViewData = new RadarCalibration
				{
					horzError = horizontalError,
					vertError = verticalError
				};
			}
			else
			{
				// The newest stored calibration is used as the baseline, and the object returned
				// by GetCalibrations has its errors replaced by the new error minus the stored
				// one, e.g. stored 0.3 and new 0.5 give 0.2.
				RadarCalibration radarCalibration = calibrations[calibrations.Count - 1];
				HorizontalMeasurementDegrees = horizontalError;
				VerticalMeasurementDegrees = verticalError;
				radarCalibration.horzError = horizontalError - radarCalibration.horzError;
				radarCalibration.vertError = verticalError - radarCalibration.vertError;
				ResultViewData = radarCalibration;
			}
			// Shown only when the second reading passed the wasNegative check.
			ShowResultView = true;
		}
	}
}
