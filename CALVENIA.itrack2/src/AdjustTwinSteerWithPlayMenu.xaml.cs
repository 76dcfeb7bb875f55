
/*
 * Runs a guided twin-steer adjustment as a WPF view driven by a Stateless state machine, with the
 * measuring unit reached through an EventControl. Activate loads axle, wheel, runout and criteria
 * data from DbHandler, creates the EventControl, subscribes to its request and button events, and
 * fires Init. Each reply from the unit is fed back into the machine as a parameterised Message
 * trigger, and the current state's handler decides whether to request again, advance, go back or
 * restart. The flow moves from setup through head alignment, steering to full lock, returning to
 * center and holding center, to a live reading where UpdateValuesAdjust computes the adjustment
 * value shown in Values.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.itrack2.dialogs;
using CALVENIA.itrack2.MeasureControl;
using CALVENIA.itrack2.MeasureControl.RequestModels;
using CALVENIA.itrack2.Persistance;
using CALVENIA.itrack2.ResourcePlayers;
using static CALVENIA.itrack2.ResourcePlayers.TwinSteerContainer;
using CALVENIA.Math;
using CALVENIA.WPFUtilities;

using Stateless;
using Stateless.Graph;

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using static CALVENIA.HomeBase.cs.AxleTypeCategorization;

using Application = System.Windows.Application;
using Brushes = System.Windows.Media.Brushes;
using Point = System.Windows.Point;
using UserControl = System.Windows.Controls.UserControl;

namespace CALVENIA.itrack2
{
	public partial class AdjustTwinSteerWithPlayMenu: UserControl, Interfaces.IView, INotifyPropertyChanged
	{
		/// <summary>
		/// Message and ButtonMessage carry payloads through _requestTrigger and _buttonTrigger;
		/// Restart is accepted only in GoToCenter and CenterWheels, PreviousState only in
		/// CenterWheels.
		/// </summary>
		public enum Trigger
		{
			Idle,
			Init,
			Message,
			ButtonMessage,
			NextState,
			OkPressed,
			PreviousState,
			Restart
		}
		
		/// <summary>
		/// The configured path is Idle, Setup, AlignMeasureHeads, SteeringSide100, GoToCenter,
		/// CenterWheels, MeasureLive; every configured state except Idle can return to Idle.
		/// </summary>
		enum States
		{
			Idle,
			Setup,
			AlignMeasureHeads,
			SteeringSide100,
			GoToCenter,
			MeasureLive,
			CenterWheels,
			Done

		}
		/// <summary>
		/// Result of CheckGoal: a failed reading, a passing reading still being counted, or enough
		/// consecutive passing readings.
		/// </summary>
		enum GoalState
		{
			NotApproved,
			ApprovedAndCounting,
			Finished
		}
		/// <summary>
		/// Created in SetupStateMachine; firing Message with a payload needs these typed triggers,
		/// so they must exist before any unit reply arrives.
		/// </summary>
		StateMachine<States, Trigger>.TriggerWithParameters<RequestModelBase> _requestTrigger;
		StateMachine<States, Trigger>.TriggerWithParameters<ButtonMessageModel> _buttonTrigger;

		#region internal data
		/// <summary>
		/// Play, ratio and twin-steer are loaded in Activate, preferring the after-adjustment axle
		/// value over the before value whenever it is not DbHandler.NoValue.
		/// </summary>
		double _play;
		double _ratio;
		/// <summary>
		/// Result of UpdateValuesAdjust, shown as the Delta value.
		/// </summary>
		double _adjust;
		double _twinsteer;
		/// <summary>
		/// Counts consecutive passing readings in CheckGoal; reset to zero on any failing reading
		/// and on entry to SteeringSide100 and CenterWheels.
		/// </summary>
		int _counterApprovedValue;
		/// <summary>
		/// Set from IsRightHandDrive in Activate; it swaps which side is the reference and mirrors
		/// display signs and scale ranges.
		/// </summary>
		bool _rightSteer = false;

		/// <summary>
		/// Cleared on each entry into SteeringSide100; when true, GoToCenter stops its repeated
		/// request and fires Restart.
		/// </summary>
		bool _restartMeasurement = false;
		Axle _axleBefore;
		Axle _axleAfter;
		/// <summary>
		/// The reference wheel's front distance and the measured wheel's front distance are the
		/// targets used by the head alignment check.
		/// </summary>
		Wheel _referenceWheel;
		Wheel _currentMeasureWheel;
		EcSide _referenceSide;
		AxleCriteria _axleCriteriaCurrent;

		/// <summary>
		/// Both are created fresh in Activate with NaN toes; MeasureLive fills one toe of each per
		/// reply, so UpdateValuesAdjust mixes values from both.
		/// </summary>
		MeasuredAxle _referenceMeasureAxle = null;
		MeasuredAxle _currentMeasureAxle = null;
		#endregion


		StateMachine<States, Trigger> _stateMachine;


		private Global.MeasurementMode _MeasureMode;
		public Global.MeasurementMode MeasureMode
		{
			get => _MeasureMode;
			set
			{
				_MeasureMode = value;
				OnPropertyChanged();
			}
		}

		private CALVENIA.Math.AngleUnit _Unit;

		public CALVENIA.Math.AngleUnit Unit
		{
			get => _Unit;
			set
			{
				_Unit = value;
				OnPropertyChanged();
			}
		}

		public object Translate => Global.LanguageService.Translate;

		private double _SteerAngle;
		public double SteerAngle
		{
			get => _SteerAngle;
			set
			{
				_SteerAngle = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Current function
		/// </summary>
		private SceneEnum _Scene;
		public SceneEnum Scene
		{
			get => _Scene;
			set
			{
				_Scene = value;
				OnPropertyChanged();
			}
		}
		/// <summary>
		/// Display function
		/// for displaying steering wheel and/or arrow
		/// </summary>
		private SideEnum _Side;
		public SideEnum Side
		{
			get => _Side;
			set
			{
				_Side = value;
				OnPropertyChanged();
			}
		}
		/// <summary>
		/// Config either for steering angle o rtext displayed on arrow
		/// </summary>
		private SteerAngleConfiguration _SteerAngleConfig;
		public SteerAngleConfiguration SteerAngleConfig
		{
			get => _SteerAngleConfig;
			set
			{
				_SteerAngleConfig = value;
				OnPropertyChanged();
			}
		}
		/// <summary>
		/// For text field on display side
		/// </summary>
		private double _TurnWheelsAngle;
		public double TurnWheelsAngle
		{
			get => _TurnWheelsAngle;
			set
			{
				_TurnWheelsAngle = value;
				OnPropertyChanged();
			}
		}
		private ValuesModel _values;
		public ValuesModel Values
		{
			get => _values;
			set
			{
				_values = value;
				OnPropertyChanged();
			}
		}


		public ScaleIndicatorType ScaleIndicator=> Global.ScaleIndicator;

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Blank property names are dropped, so no event is raised when the caller name is empty or
		/// whitespace.
		/// </summary>
		public void OnPropertyChanged([CallerMemberName] string propertyName = "")
		{
			if(String.IsNullOrWhiteSpace(propertyName))
				return;

			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		public EventControl Ec { get; set; }

		/// <summary>
		/// NaN marks a value not yet measured or loaded; NaN carries through any arithmetic in
		/// UpdateValuesAdjust.
		/// </summary>
		public class MeasuredAxle
		{
			public double LeftToe = double.NaN;
			public double RightToe = double.NaN;
			public double RunoutLeft = double.NaN;
			public double RunoutRight = double.NaN;
			public double TotalToe = double.NaN;
		}

		public AdjustTwinSteerWithPlayMenu()
		{
			InitializeComponent();
			// Queued mode means a Fire called inside an entry action or internal transition runs
			// only after the current transition has finished.
			_stateMachine = new StateMachine<States, Trigger>(States.Idle, FiringMode.Queued);

			// Without this handler Stateless throws on a trigger the current state does not
			// accept; here it is only logged, so replies that arrive in a state that does not
			// handle them are ignored.
			_stateMachine.OnUnhandledTrigger(
				(state, trigger) => PrintUnhandledTrigger(state, trigger)
			);

			SetupStateMachine();
		}

		private void PrintUnhandledTrigger(States state, Trigger trigger)
		{
			var msg = $"Unhandled trigger in AdjustTwinSteerWithPlayMenu, state = {state.ToString()}, trigger = {trigger.ToString()}";
			Global.Logger.Debug(msg);
		}

		private bool _showOkButton = false;
		public bool ShowOkButton
		{
			get => _showOkButton;
			set
			{
				_showOkButton = value;
				OnPropertyChanged();
			}
		}

		private void SetupStateMachine()
		{
			_requestTrigger = _stateMachine.SetTriggerParameters<RequestModelBase>(CALVENIA.itrack2.AdjustTwinSteerWithPlayMenu.Trigger.Message);
			_buttonTrigger = _stateMachine.SetTriggerParameters<ButtonMessageModel>(CALVENIA.itrack2.AdjustTwinSteerWithPlayMenu.Trigger.ButtonMessage);

			// Reentry lets Idle be fired while already idle, as happens when the view is hidden
			// before Init was ever fired.
			_stateMachine.Configure(States.Idle)
				.PermitReentry(CALVENIA.itrack2.AdjustTwinSteerWithPlayMenu.Trigger.Idle)
				.Permit(CALVENIA.itrack2.AdjustTwinSteerWithPlayMenu.Trigger.Init, States.Setup)
				.OnEntry(() => EnterIdle());

			// Setup waits for either the OK tile or a button message from the unit before aligning
			// the heads.
			_stateMachine.Configure(States.Setup)
				.Permit(CALVENIA.itrack2.AdjustTwinSteerWithPlayMenu.Trigger.Idle, States.Idle)
				.Permit(CALVENIA.itrack2.AdjustTwinSteerWithPlayMenu.Trigger.OkPressed, States.AlignMeasureHeads)
				.PermitIf(_buttonTrigger, States.AlignMeasureHeads)
				.OnEntry(() => EnterSetup());

			// Unit replies are handled as internal transitions, so the Init entry action runs once
			// per real entry and not on every reply.
			_stateMachine.Configure(States.AlignMeasureHeads)
				.Permit(CALVENIA.itrack2.AdjustTwinSteerWithPlayMenu.Trigger.Idle, States.Idle)
				.Permit(CALVENIA.itrack2.AdjustTwinSteerWithPlayMenu.Trigger.NextState, States.SteeringSide100)
				.OnEntry(() => InitAlignMeasureHeads())
				.InternalTransition(_requestTrigger, (message, t) =>
				{
					EnterAlignMeasureHeads(message);
				});

			_stateMachine.Configure(States.SteeringSide100)
				.Permit(CALVENIA.itrack2.AdjustTwinSteerWithPlayMenu.Trigger.Idle, States.Idle)
				.Permit(CALVENIA.itrack2.AdjustTwinSteerWithPlayMenu.Trigger.NextState, States.GoToCenter)
				.OnEntry(() => InitSteeringSide100())
				.InternalTransition(_requestTrigger, (message, t) =>
				{
					EnterSteeringSide100(message);
				});

			// Restart sends the operator back to steering to full lock when the return toward
			// center fails.
			_stateMachine.Configure(States.GoToCenter)
				.Permit(CALVENIA.itrack2.AdjustTwinSteerWithPlayMenu.Trigger.Idle, States.Idle)
				.Permit(CALVENIA.itrack2.AdjustTwinSteerWithPlayMenu.Trigger.NextState, States.CenterWheels)
				.Permit(CALVENIA.itrack2.AdjustTwinSteerWithPlayMenu.Trigger.Restart, States.SteeringSide100)
				.OnEntry(() => InitGoToCenter())
				.InternalTransition(_requestTrigger, (message, t) =>
				{
					EnterGoToCenter(message);
				});

			_stateMachine.Configure(States.CenterWheels)
				.Permit(CALVENIA.itrack2.AdjustTwinSteerWithPlayMenu.Trigger.Idle, States.Idle)
				.Permit(CALVENIA.itrack2.AdjustTwinSteerWithPlayMenu.Trigger.NextState, States.MeasureLive)
				.Permit(CALVENIA.itrack2.AdjustTwinSteerWithPlayMenu.Trigger.PreviousState, States.GoToCenter)
				.Permit(CALVENIA.itrack2.AdjustTwinSteerWithPlayMenu.Trigger.Restart, States.SteeringSide100)
				.OnEntry(() => InitCenterWheels())
				.InternalTransition(_requestTrigger, (message, t) =>
				{
					EnterCenterWheels(message);
				});

			// MeasureLive has no NextState; it keeps showing live values until the view is hidden
			// and Idle is fired.
			_stateMachine.Configure(States.MeasureLive)
				.Permit(CALVENIA.itrack2.AdjustTwinSteerWithPlayMenu.Trigger.Idle, States.Idle)
				.OnEntry(() => InitMeasureLive())
				.InternalTransition(_requestTrigger, (message, t) =>
				{
					EnterMeasureLive(message);
				});
		}


		void OnEachStateTransition(StateMachine<States, Trigger>.Transition transition)
		{
			if (_stateMachine.State.Equals(transition.Destination))
			{

				return;
			}
			else
			{

			}

		}

		#region EnterStates
		private void EnterIdle()
		{
		}
		/// <summary>
		/// Shows the turn plates scene and blanks the values while waiting for OK.
		/// </summary>
		private void EnterSetup()
		{
			Scene = SceneEnum.TurnPlates;
			Values = ValuesModel.Clear; 
		}

		#region align heads
		/// <summary>
		/// Resets the wheel angle display and asks once for both front distances;
		/// EnterAlignMeasureHeads repeats the request until the heads are aligned.
		/// </summary>
		private void InitAlignMeasureHeads()
		{
			Ec.SimSet(2, 0);
			SetTurnWheelsAngle(0);

			Ec.Request(new RequestModelDistanceBoth());
		}

		private void EnterAlignMeasureHeads(RequestModelBase message)
		{
			if (message is RequestModelDistanceBoth msg)
			{
				if (CheckDistanceIfBothMeasHeadsAreAligned(msg.LeftFrontDistance, msg.RightFrontDistance))
				{
					// Because firing is queued, the move to SteeringSide100 runs after this
					// internal transition returns.
					_stateMachine.Fire(Trigger.NextState);
				}
				else
				{
					Ec.Request(new RequestModelDistanceBoth());
				}
			}
		}
		#endregion

		#region steering side 100
		/// <summary>
		/// Hides the OK tile and clears the approval counter and restart flag, then starts repeated
		/// single-side toe readings on the reference side.
		/// </summary>
		private void InitSteeringSide100()
		{
			Ec.SimSet(-120, 0);
			ShowOkButton = false;
			_counterApprovedValue = 0;
			_restartMeasurement = false;
			Scene = SceneEnum.Steerangle;
			Ec.RepeatRequest(new RequestModelToe(_referenceSide) { TargetValidation = false });
		}

		private void EnterSteeringSide100(RequestModelBase message)
		{
			if (message is RequestModelToe msg)
			{
				var toe = msg.Toe;


				// With right steer the ranges are mirrored, so this becomes range -150, approved
				// -25, zero point -125.
				SetScaleValue(toe, 150, 25, -125);
				SetTurnWheelsAngle(-45);

				// The goal is a toe below -100; four consecutive such readings finish the step.
				var g = CheckGoal(toe < -100);
				if (g == GoalState.Finished)
				{
					// Each state that runs a repeated request aborts it before firing, so the next
					// state's entry action can start its own.
					Ec.AbortRepeat();
					_stateMachine.Fire(Trigger.NextState);
				}
			}
		}
		#endregion


		#region goto center
		private void InitGoToCenter()
		{
			// NaN makes HasReachedGoal treat the next reading as the first sample.
			_previousValue = double.NaN;
			TurnSteeringWheel(true);
			Ec.RepeatRequest(new RequestModelToe(_referenceSide) { TargetValidation = false });
		}
		private void EnterGoToCenter(RequestModelBase message)
		{
			if (message is RequestModelToe msg)
			{
				var toe = msg.Toe;

				SetScaleValue(toe, 50, 5, 0);

				// The reading must be within 5 of zero and more than 0.5 above the previous
				// sample; for example a previous -8 and a current -3 passes, since -3 > -7.5 and
				// |-3| < 5.
				if (HasIncreasedToGoal(toe, System.Math.Abs(toe) < 5))
				{
					Ec.AbortRepeat();
					_stateMachine.Fire(Trigger.NextState);
				}
				else
				{
					if (_restartMeasurement)
					{
						Ec.AbortRepeat();
						_stateMachine.Fire(Trigger.Restart);
					}
				}
			}
		}

		#endregion

		#region center wheels

		/// <summary>
		/// The approval counter starts again here; _previousValue is left as GoToCenter last stored
		/// it, and this state does not update it.
		/// </summary>
		private void InitCenterWheels()
		{
			Ec.SimSet(2, 0);
			_counterApprovedValue = 0;

			Ec.RepeatRequest(new RequestModelToe(_referenceSide));
		}
		private void EnterCenterWheels(RequestModelBase message)
		{
			if (message is RequestModelToe msg)
			{
				var toe = msg.Toe;

				SetScaleValue(toe, 50, 5, 0);
				TurnWheelsAngle = 0;

				// A reading that drops more than 0.5 below the stored previous value, or any
				// reading while that value is NaN, restarts from full lock.
				if (!IsIncreasing(toe))
				{
					Ec.AbortRepeat();
					_stateMachine.Fire(Trigger.Restart);
				}
				else
				{
					// Four consecutive readings within 5 of zero finish; a reading outside that
					// band returns to GoToCenter.
					var g = CheckGoal(System.Math.Abs(toe) < 5 && IsIncreasing(toe));
					if (g == GoalState.ApprovedAndCounting)
					{
						// keep counting, do not change state
					}
					else if (g == GoalState.Finished)
					{
						Ec.AbortRepeat();
						_stateMachine.Fire(Trigger.NextState);
					}
					else
					{
						Ec.AbortRepeat();
						_stateMachine.Fire(Trigger.PreviousState);
					}
				}
			}
		}
		#endregion

		#region measure live
		/// <summary>
		/// Switches to the bar graph and repeatedly requests both toes without target validation.
		/// </summary>
		private void InitMeasureLive()
		{
			Scene = SceneEnum.Bargraph;
			Ec.RepeatRequest(new RequestModelToeBoth() { TargetValidation = false });
		}

		private void EnterMeasureLive(RequestModelBase message)
		{
			if (message is RequestModelToeBoth msg)
			{
				// With right steer the left toe belongs to the measured axle and the right toe to
				// the reference axle; without it the roles are swapped.
				if (_rightSteer)
				{
					_currentMeasureAxle.LeftToe = msg.LeftToe;
					_referenceMeasureAxle.RightToe = msg.RightToe;
				}
				else
				{
					_currentMeasureAxle.RightToe = msg.RightToe;
					_referenceMeasureAxle.LeftToe = msg.LeftToe;
				}
				UpdateValuesAdjust();
			}
		}

		#endregion
		#endregion

		/// <summary>
		/// Must be called before the state machine is used, because it creates Ec, which every
		/// state's entry action calls.
		/// </summary>
		public void Activate()
		{
			DataContext = this;
			Global.HelpSystemService.SetBookmark(CALVENIA.HomeBase.Interfaces.ItrackIIBookMark.AdjustTwinSteerWithPlay);

			_referenceMeasureAxle = new MeasuredAxle();
			_currentMeasureAxle = new MeasuredAxle();

			_rightSteer = DbHandler.Instance.IsRightHandDrive();

			_axleBefore = DbHandler.Instance.GetCurrentAxle(false);
			_axleAfter = DbHandler.Instance.GetCurrentAxle(true);

			Wheel rw, lw;    //referncewheel
			Wheel lmw = DbHandler.Instance.GetCurrentWheel(false, false);   //currentmeasurewheel
			Wheel rmw = DbHandler.Instance.GetCurrentWheel(true, false);
			// When the after-adjustment left wheel has a toe runout, both measured wheels are
			// taken from the after data.
			if (DbHandler.Instance.GetCurrentWheel(false, true).ToeRunout != DbHandler.NoValue)
			{
				lmw = DbHandler.Instance.GetCurrentWheel(false, true);
				rmw = DbHandler.Instance.GetCurrentWheel(true, true);
			}
			_currentMeasureAxle.RunoutLeft = lmw.ToeRunout;
			_currentMeasureAxle.RunoutRight = rmw.ToeRunout;

			_ratio = _axleBefore.Ratio; // Ratio is not from menu, so use only this configuration!
			if (_axleAfter.Ratio != DbHandler.NoValue) _ratio = _axleAfter.Ratio;

			_play = _axleBefore.TwinsteerPlay;
			if (_axleAfter.TwinsteerPlay != DbHandler.NoValue) _play = _axleAfter.TwinsteerPlay;

			if (_axleAfter != null && _axleAfter.TotalToe != DbHandler.NoValue) _currentMeasureAxle.TotalToe = _axleAfter.TotalToe; else _currentMeasureAxle.TotalToe = _axleBefore.TotalToe;
			if (_axleAfter != null && _axleAfter.TwinSteer != DbHandler.NoValue) _twinsteer = _axleAfter.TwinSteer; else _twinsteer = _axleBefore.TwinSteer;

			// A before twin-steer value above NoValue means a before measurement exists, so the
			// view runs in after-adjustment mode.
			MeasureMode = _axleBefore.TwinSteer > DbHandler.NoValue ? Global.MeasurementMode.After_Adjustement : Global.MeasurementMode.Before_Adjustement;

			_axleCriteriaCurrent = DbHandler.Instance.GetCurrentAxleCriteria();

			// necessary for twinsteer changeing
			DbHandler.Instance.GetAxlesAndWheels(out var list_laxles_b, out var list_lwheels_b, false, 1);
			// Reference wheels come from the after lists when their first entry has a runout,
			// otherwise from the before lists.
			DbHandler.Instance.GetAxlesAndWheels(out var list_raxles_a, out var list_rwheels_a, true, 1);

			if (list_raxles_a != null && list_raxles_a.Count > 0 && list_raxles_a[0].ToeRunout != DbHandler.NoValue)
			{
				rw = list_raxles_a[0];
				lw = list_rwheels_a[0];
			}
			else
			{
				rw = list_laxles_b[0];
				lw = list_lwheels_b[0];
			}
			_referenceMeasureAxle.RunoutLeft = rw.ToeRunout;
			_referenceMeasureAxle.RunoutRight = lw.ToeRunout;

			var order = DbHandler.Instance.CurrentOrderDetail;
			Ec = new EventControl()
			{
				UseSmallScales = order.UseScalesOnVehicle,
				ScalesIsReversed = order.ScalesIsReverse
			};

			// Handlers are attached before the first request so that no reply is missed.
			Ec.OnButton += Ec_OnButton;
			Ec.OnRequest += Ec_OnRequest;


			if (_rightSteer)
			{
				_referenceWheel = lw;
				_currentMeasureWheel = lmw;
				_referenceSide = EcSide.Right;
				Side = SideEnum.Right;
			}
			else
			{
				_referenceWheel = rw;
				_currentMeasureWheel = rmw;
				_referenceSide = EcSide.Left;
				Side = SideEnum.Left;
			}

			Unit = Global.HomeBaseConfiguration.UnitTOE;
			TurnWheelsAngle = 0;
			Values = ValuesModel.Clear;
			ShowOkButton = true;

			Ec.Request(new RequestModelPowerOn(EcSide.Both));
			// Init moves Idle to Setup; everything the states read has been loaded by this point.
			_stateMachine.Fire(Trigger.Init);
		}

		/// <summary>
		/// Exceptions from a state handler are caught and written to the console so they do not
		/// escape the EventControl event.
		/// </summary>
		private void Ec_OnRequest(object sender, RequestModelBase e)
		{
			try
			{
				_stateMachine.Fire(_requestTrigger, e);
			}
			catch (Exception ex)
			{
				Console.WriteLine($"Something Went wrong in Ec_OnRequest");
			}
		}

		private void Ec_OnButton(object sender, ButtonMessageModel e)
		{
			try
			{
				_stateMachine.Fire(_buttonTrigger, e);
			}
			catch (Exception ex)
			{
				Console.WriteLine($"Something Went wrong in Ec_OnButton");
			}
		}

		/// <summary>
		/// Returns false if heads are not aligned
		/// </summary>
		/// <param name="leftFrontDistance"></param>
		/// <param name="rightFrontDistance"></param>
		/// <returns></returns>
		bool CheckDistanceIfBothMeasHeadsAreAligned(double leftFrontDistance, double rightFrontDistance)
		{
			// A NaN distance marks the heads as not aligned, but because comparisons with NaN are
			// false no dialog is raised for it.
			var aligned = true;
			if (double.IsNaN(leftFrontDistance) || double.IsNaN(rightFrontDistance))
			{
				aligned = false;
			}

			// Tolerance for each head: with a stored front distance of 100, a reading of 100.5
			// passes and 101 does not.
			var eps = 0.7;
			// d1 is the reference-side head and d2 the measured-side head; only the first head out
			// of tolerance gets a dialog.
			var d1 = _rightSteer ? rightFrontDistance : leftFrontDistance;
			var d2 = _rightSteer ? leftFrontDistance : rightFrontDistance;

			if (System.Math.Abs(d1 - _referenceWheel.FrontDistance) > eps)
			{
				aligned = false;
				ShowDialog(_rightSteer);
			}
			else if (System.Math.Abs(d2 - _currentMeasureWheel.FrontDistance) > eps)
			{
				aligned = false;
				ShowDialog(!_rightSteer);
			}

			return aligned;
		}

		void ShowDialog(bool isRight)
		{
			// Runs on the UI thread and blocks until the dialog closes; a false result leaves the
			// menu for the main menu.
			this.Dispatcher.Invoke(() =>
			{
				var dlg = new HeadsNotAligned();
				if (!dlg.IsActive)
				{
					if (isRight)
						dlg.RightHead();
					else
						dlg.LeftHead();

					if (false == dlg.ShowDialog())
						LeaveMenu();
					dlg.Close();
				}
			});
		}

		/// <summary>
		/// Mirrors the angle for right steer, so -45 is shown as 45.
		/// </summary>
		void SetTurnWheelsAngle(double angle) => TurnWheelsAngle = (_rightSteer ? -angle : angle);

		/// <summary>
		/// Computes the twin-steer adjustment from the latest live toes, the stored total toe,
		/// ratio, play and axle type, then publishes it with pass flags.
		/// </summary>
		public void UpdateValuesAdjust()
		{
			double toeReference = DbHandler.NoValue;
			double toeCurrentMeasureSide = DbHandler.NoValue;
			double wheelbasedAngle = DbHandler.NoValue;

			// The measured side's toe is derived as total toe minus the live toe on the opposite
			// wheel of the measured axle.
			if (_rightSteer)
			{
				toeReference = _referenceMeasureAxle.RightToe;
				toeCurrentMeasureSide = _currentMeasureAxle.TotalToe - _currentMeasureAxle.LeftToe;
			}
			else
			{
				toeReference = _referenceMeasureAxle.LeftToe;
				toeCurrentMeasureSide = _currentMeasureAxle.TotalToe - _currentMeasureAxle.RightToe;	//if measured twinsteer change the opposite axle must not scaled in the results
			}
			
			// For example a reference toe of 2 with a ratio of 1.5 gives 3, which is negated for a
			// tag axle.
			wheelbasedAngle = toeReference * _ratio;

			// if axle is a tag axle, the wheelbased angle has to be multiplied with minus one
			if (IsTagAxle((AxleTypes)_axleBefore.AxleType))
			{
				wheelbasedAngle *= -1.0;
			}

			// formula for own twinsteer change or before twinsteer change. TWS + for whbltaxles = CA gerade + TS * -1
			if (IsTagAxle((AxleTypes)_axleBefore.AxleType))
			{
				// formula for tag axles
				if (_rightSteer)
				{
					// On tag axles the wheel-based angle is added, and half the play is added or
					// subtracted depending on the steering side and the twin-steer sign.
					if (_twinsteer < 0)
						_adjust = toeCurrentMeasureSide + wheelbasedAngle + 0.5 * _play;
					else
						_adjust = toeCurrentMeasureSide + wheelbasedAngle - 0.5 * _play;
				}
				else
				{
					if (_twinsteer < 0)
						_adjust = toeCurrentMeasureSide + wheelbasedAngle - 0.5 * _play;
					else
						_adjust = toeCurrentMeasureSide + wheelbasedAngle + 0.5 * _play;
				}
			}
			else
			{
				// formula for regular axle
				if (_rightSteer)
				{
					// Regular axle, for example without right steer and twin-steer >= 0: total toe
					// 10 minus right toe 4 gives 6, and 6 - 3 - 0.5*2 gives 1 with play 2.
					if (_twinsteer < 0)
						_adjust = toeCurrentMeasureSide - wheelbasedAngle - 0.5 * _play;
					else
						_adjust = toeCurrentMeasureSide - wheelbasedAngle + 0.5 * _play;
				}
				else
				{
					if (_twinsteer < 0)
						_adjust = toeCurrentMeasureSide - wheelbasedAngle + 0.5 * _play;
					else
						_adjust = toeCurrentMeasureSide - wheelbasedAngle - 0.5 * _play;
				}
			}

			// ok stays null unless both limits are set; the limits themselves count as failing
			// because the comparisons are strict.
			bool? ok = null; //check against criteria
			if (_axleCriteriaCurrent.MinTwinSteerParallelism > DbHandler.NoValue && _axleCriteriaCurrent.MaxTwinSteerParallelism > DbHandler.NoValue)
				ok = (_adjust > _axleCriteriaCurrent.MinTwinSteerParallelism && _adjust < _axleCriteriaCurrent.MaxTwinSteerParallelism);

			// The reference toe is flagged as passing when its magnitude is below 2; the
			// measured-side toe carries no flag.
			Values = new ValuesModel()
			{
				First = (toeReference, System.Math.Abs(toeReference) < 2),
				Second = (toeCurrentMeasureSide, null),
				Delta = (_adjust, ok)
			};
		}

		/// <summary>
		/// Dispatcher.Invoke lets this be called from the dialog code or from event threads.
		/// </summary>
		private void LeaveMenu()
		{
			Dispatcher.Invoke(() => MenuBase.ActivateMenu(MenuBase.MenuEnum.Main));
		}

		public void TurnSeeringWheel(bool turn)
		{
			Scene = (turn ? SceneEnum.SteerangleTurn : SceneEnum.SteerangleHold);
		}

		/// <summary>
		/// Only the scale range and approved range are mirrored for right steer; the zero point is
		/// passed through unchanged.
		/// </summary>
		public void SetScaleValue(double Value, int ScaleRange, int ApprovedRange, int CenterRange)
		{
			if (_rightSteer) // reversed logic!
			{
				ScaleRange = -ScaleRange;
				ApprovedRange = -ApprovedRange;
			}

			//Angle: if the angle is positiv, the bargraph will scale to the right field till the value bar is in approved range
			//Scalerange: the maximum (or minimum) value of the scalerange
			//ApprovedRange: the maximum (or minimum) value where the display color will be changed to approved
			//CenterRange: the centervalue which have to be reached to changed the targetlight too

			SteerAngleConfig = new SteerAngleConfiguration()
			{
				Range = ScaleRange,
				ApprovedRange = ApprovedRange,
				ZeroPoint = CenterRange
			};
			SteerAngle = Value;
		}

		/// <summary>
		/// Also switches the steering scene: hold while passing, turn while failing.
		/// </summary>
		private GoalState CheckGoal(bool isGoalOK)
		{
			if (isGoalOK)
			{
				_counterApprovedValue++;
				TurnSteeringWheel(false);
			}
			else
			{
				_counterApprovedValue = 0;
				TurnSteeringWheel(true);
				return GoalState.NotApproved;
			}

			// Passing readings 1 to 3 return ApprovedAndCounting; the fourth consecutive one
			// returns Finished.
			if (_counterApprovedValue > 3)
			{
				return GoalState.Finished;
			}
			else
			{
				return GoalState.ApprovedAndCounting;
			}
		}

		/// <summary>
		/// Shared by HasReachedGoal and IsIncreasing; reset to NaN on entry to GoToCenter.
		/// </summary>
		double _previousValue = double.NaN;
		bool HasIncreasedToGoal(double value, bool isGoalOk) => HasReachedGoal(value, isGoalOk, true);

		/// <summary>
		/// Returns true only when the goal holds and the value has moved more than 0.5 past the
		/// stored sample in the required direction.
		/// </summary>
		bool HasReachedGoal(double value, bool isGoalOk, bool increasing)
		{
			//save first measured value
			if (double.IsNaN(_previousValue))
			{
				_previousValue = value;

				return false;
			}

			//check direction of movement
			var movesGoal = false;
			if (increasing)
				movesGoal = (value > _previousValue + 0.5);
			else
				movesGoal = (value < _previousValue - 0.5);

			// On success the stored sample is kept; if the goal holds without enough movement the
			// sample is discarded so the next reading starts over.
			if (isGoalOk && movesGoal)
				return true;
			else if (isGoalOk && !movesGoal)
				_previousValue = double.NaN;
			else
				_previousValue = value;

			return false;
		}

		bool IsIncreasing(double value)
		{
			var eps = 0.5;
			// Allows a drop of up to 0.5; with _previousValue at -3, a reading of -3.4 counts as
			// increasing and -3.6 does not.
			return value > (_previousValue - eps);
		}

		public void TurnSteeringWheel(bool turn)
		{
			Scene = (turn ? SceneEnum.SteerangleTurn : SceneEnum.SteerangleHold);
		}

		#region EventHandlers
		void OKTile_Click(object sender, EventArgs e)
		{
			_stateMachine.Fire(Trigger.OkPressed);
		}

		#region menutranslation
		void HomeTile_Click(object sender, EventArgs e)
		{
			LeaveMenu();
		}

		/// <summary>
		/// On hiding, the machine returns to Idle first, then the handlers are detached and Ec is
		/// disposed, so no further replies reach the machine.
		/// </summary>
		private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			var newValue = (bool)e.NewValue;
			if (false == newValue)
			{
				_stateMachine.Fire(Trigger.Idle);
				Ec.OnRequest -= Ec_OnRequest;
				Ec.OnButton -= Ec_OnButton;
				Ec.Dispose();
			}
		}
		#endregion
		#endregion



	}
}
